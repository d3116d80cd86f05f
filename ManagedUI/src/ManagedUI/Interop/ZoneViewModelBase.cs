namespace ManagedUI.Interop
{
	/// <summary>
	/// Base of the zone view models (the safety zone).
	/// </summary>
	public class ZoneViewModelBase : NotifyingViewModelBase
	{
		protected unsafe ZoneViewModelBase(StandardLayouts.NativeTarget* model)
			: base(model, null)
		{
		}
	}
}
