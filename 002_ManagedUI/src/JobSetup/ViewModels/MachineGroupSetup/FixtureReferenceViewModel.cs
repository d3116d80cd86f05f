using ManagedUI.Interop;

namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// One fixture of the workholding tree.
	/// </summary>
	public class FixtureReferenceViewModel : NotifyingViewModelBase
	{
		public unsafe FixtureReferenceViewModel(IObservableModelProxy* proxy)
			: base((StandardLayouts.NativeTarget*)proxy, proxy)
		{
		}
	}
}
