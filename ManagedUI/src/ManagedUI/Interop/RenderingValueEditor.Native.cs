// The constructor of RenderingValueEditor that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
	public partial class RenderingValueEditor
	{
		public unsafe RenderingValueEditor(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering* model)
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
