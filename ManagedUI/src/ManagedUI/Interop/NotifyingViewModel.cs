namespace ManagedUI.Interop
{
	/// <summary>
	/// Base of a page view model over a host model of its own.
	/// </summary>
	public class NotifyingViewModel : NotifyingViewModelBase
	{
		protected unsafe NotifyingViewModel(StandardLayouts.NativeTarget* model)
			: base(model, null)
		{
		}
	}
}
