// The half of EditableValueBase2 that joins it to the host: its value lists, commands and the copy
// of the host's value.

namespace ManagedUI.Interop
{
    public abstract partial class EditableValueBase2
    {
        /// <summary>
        /// Creates both value lists before their observers, since the add and remove callbacks read
        /// m_StandardValues and m_RecentValues whenever the host reports a change; the false flag
        /// selects the standard list and true the recent list.
        /// </summary>
        protected unsafe EditableValueBase2(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* model, IObservableModelProxy* proxy)
            : base(model, proxy)
        {
            m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType>();
            m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType>();
            m_spStandardValuesObserver = new ValueListHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.ValueList>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.ShapeTypeValueRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.ShapeTypeValueRecord*)value)));
            m_spRecentValuesObserver = new ValueListHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.ValueList>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.ShapeTypeValueRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.ShapeTypeValueRecord*)value)));
            // Fills Value and the flags from the host before the commands exist, so the view model
            // starts in step with the host.
            CopyHostValue();
            // Enter writes the current Value back to the host; Delete asks the host to drop the
            // given value from its recent list.
            m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
            m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        /// <summary>
        /// Copies the host's value and flags.
        /// </summary>
        private unsafe void CopyHostValue()
        {
            // One snapshot from the host feeds the value and all eight flags, so they are all read
            // from the same host state.
            Host.Value host = NativeBridge.HostValue(RawNativeModel);
            Value = (global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType)host.Get();
            IsEnabled = host.IsEnabled;
            IsReadOnly = host.IsReadOnly;
            IsHardLocked = host.IsHardLocked;
            IsSoftLocked = host.IsSoftLocked;
            HasSyntaxError = host.HasSyntaxError;
            HasValue = host.HasValue;
            UseRecentValues = host.UseRecentValues;
            CanRemoveRecentValues = host.CanRemoveRecentValues;
        }

        protected override void OnModelChanged(string name)
        {
            // Copies first so that handlers of the raised PropertyChanged event read the new
            // values, not the old ones.
            CopyHostValue();
            base.OnModelChanged(name);
        }
    }
}

namespace ManagedUI.Interop
{
    public partial class AssignableValue2
    {
        public unsafe AssignableValue2(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* model)
            : base(model, null)
        {
            // OnAssignValueCommand runs before SetValue, so the Value it leaves behind is what
            // reaches the host; the base gets a null proxy.
            m_AssignValueCommand = new QuameFen.MVVM.DelegateCommand<string>(value =>
            {
                OnAssignValueCommand(value);
                NativeBridge.SetValue(RawNativeModel, Value);
            });
            RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
        }
    }
}
