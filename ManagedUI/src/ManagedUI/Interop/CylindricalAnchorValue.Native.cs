// The constructor of CylindricalAnchorValue that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
	public partial class CylindricalAnchorValue
	{
		public unsafe CylindricalAnchorValue(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType* model)
			: base(model, null)
		{
			m_AssignValueCommand = new QuameFen.MVVM.DelegateCommand<string>(value => {
				OnAssignValueCommand(value);
				NativeBridge.SetValue(RawNativeModel, Value);
			});
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}
	}
}
