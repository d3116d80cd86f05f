// The constructor of AssignableValueViewModel2 that the page calls over the host's editable value.
namespace ManagedUI.Interop
{
    public partial class AssignableValueViewModel2
    {
        public unsafe AssignableValueViewModel2(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* model)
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
