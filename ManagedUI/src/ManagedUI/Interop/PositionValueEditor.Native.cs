// The constructor of PositionValueEditor that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
	public partial class PositionValueEditor
	{
		public unsafe PositionValueEditor(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditablePosition* model)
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
