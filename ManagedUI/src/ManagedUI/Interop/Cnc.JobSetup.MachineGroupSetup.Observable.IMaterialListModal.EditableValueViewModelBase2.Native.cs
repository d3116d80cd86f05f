// The half of EditableValueViewModelBase2 that joins it to the host: its value lists, commands and
// the copy of the host's value.

namespace ManagedUI.Interop
{
    public abstract partial class EditableValueViewModelBase2
    {
        /// <summary>
        /// Order matters here: both collections exist before the observers are made, because the
        /// add and remove callbacks read StandardValues and RecentValues when they run, and
        /// CopyHostValue runs before the commands are built.
        /// </summary>
        protected unsafe EditableValueViewModelBase2(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* model, IObservableModelProxy* proxy)
            : base(model, proxy)
        {
            StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources>();
            RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources>();
            // The flag passed to ObserveValues picks the host list: false feeds StandardValues and
            // true feeds RecentValues. Each callback gets a raw entry pointer and reads it as a
            // ListSourcesValueRecord.
            m_spStandardValuesObserver = new global::ManagedUI.Interop.NativeValuesHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeListSourcesModel>(model, false, value => AddCollectionValue(StandardValues, (StandardLayouts.ListSourcesValueRecord*)value), value => RemoveCollectionValue(StandardValues, (StandardLayouts.ListSourcesValueRecord*)value)));
            m_spRecentValuesObserver = new global::ManagedUI.Interop.NativeValuesHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeListSourcesModel>(model, true, value => AddCollectionValue(RecentValues, (StandardLayouts.ListSourcesValueRecord*)value), value => RemoveCollectionValue(RecentValues, (StandardLayouts.ListSourcesValueRecord*)value)));
            CopyHostValue();
            // Editing Value alone does not reach the host; Enter writes whatever Value holds at
            // that moment.
            m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
            // The command leaves RecentValues untouched; an entry drops out of it only when the
            // recent-values observer reports the removal.
            m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
            RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
        }

        /// <summary>
        /// Copies the host's value and flags.
        /// </summary>
        private unsafe void CopyHostValue()
        {
            Host.Value host = NativeBridge.HostValue(RawNativeModel);
            // The cast throws if the host holds a value of another type.
            Value = (global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources)host.Get();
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
            // Every change, whatever its name, refreshes the whole snapshot, and does so before
            // the base passes the change on, so anything notified reads the new values.
            CopyHostValue();
            base.OnModelChanged(name);
        }
    }
}
