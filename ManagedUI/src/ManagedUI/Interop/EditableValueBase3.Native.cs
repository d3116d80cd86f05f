// The half of EditableValueBase3 that joins it to the host: its value lists, commands and the copy
// of the host's value.

namespace ManagedUI.Interop {
  public abstract partial class EditableValueBase3
  {
    /// <summary>
    /// The two collections are set up before the observers, whose callbacks use m_StandardValues
    /// and m_RecentValues when they fire; the host copy follows, then the commands.
    /// </summary>
    protected unsafe EditableValueBase3(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* model, IObservableModelProxy* proxy)
      : base(model, proxy)
    {
      m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis>();
      m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis>();
      // With false the observer tracks the host's standard values, with true on the next line its
      // recent ones; each native entry is read as a RotationAxisValueRecord.
      m_spStandardValuesObserver = new ValueGroupHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.ValueGroup>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.RotationAxisValueRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.RotationAxisValueRecord*)value)));
      m_spRecentValuesObserver = new ValueGroupHandle(NativeBridge.ObserveValues<global::ManagedUI.Interop.ValueGroup>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.RotationAxisValueRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.RotationAxisValueRecord*)value)));
      CopyHostValue();
      // This is the only path in this file from Value back to the host.
      m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
      // The command changes nothing locally; m_RecentValues loses the entry only if the observer
      // reports it.
      m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
      // Registered so the Enter command is torn down with the view model.
      RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
    }

    /// <summary>
    /// Copies the host's value and flags.
    /// </summary>
    private unsafe void CopyHostValue()
    {
      Host.Value host = NativeBridge.HostValue(RawNativeModel);
      // Casting the host's boxed value to RotationAxis throws if it holds another type.
      Value = (global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis)host.Get();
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
      // All nine properties are overwritten on every change notification, even when only one host
      // child changed.
      CopyHostValue();
      base.OnModelChanged(name);
    }
  }
}
