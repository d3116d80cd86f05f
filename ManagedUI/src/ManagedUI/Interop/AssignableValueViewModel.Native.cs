// The constructor of AssignableValueViewModel that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
  public partial class AssignableValueViewModel
  {
    public unsafe AssignableValueViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType* model)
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
