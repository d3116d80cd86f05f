using ManagedUI.Interop;

namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// One machine of the simulation page's machine list.
	/// </summary>
	public class MachineReferenceViewModel : NotifyingViewModelBase
	{
		public unsafe MachineReferenceViewModel(IObservableModelProxy* proxy)
			: base(NativeBridge.ModelOf<StandardLayouts.NativeTarget>(proxy), proxy)
		{
		}
	}
}
