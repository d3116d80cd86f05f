// The constructor of RectangularAnchorValue that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
	public partial class RectangularAnchorValue
	{
		public unsafe RectangularAnchorValue(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType* model)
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
