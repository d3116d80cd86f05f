// The constructor of AssignableValue that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
	public partial class AssignableValue
	{
		public unsafe AssignableValue(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylinderAxis* model)
			: base(model, null)
		{
			m_AssignValueCommand = new QuameFen.MVVM.DelegateCommand<string>(value =>
			{
				OnAssignValueCommand(value);
				NativeBridge.SetValue(RawNativeModel, Value);
			});
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}
	}
}
