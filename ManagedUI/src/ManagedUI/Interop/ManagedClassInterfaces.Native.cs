// The constructor of EditableEnumValueViewModel that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
  public partial class EditableEnumValueViewModel
  {
    public unsafe EditableEnumValueViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* model)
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
