// The half of EditableValueViewModel that joins it to the host: its value lists, commands and the
// copy of the host's value.
using ArrowValueType = JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType;

namespace ManagedUI.Interop
{
  public abstract partial class EditableValueViewModel
  {
    /// <summary>
    /// Both collections must exist before the observers, since the add and remove callbacks look up
    /// m_StandardValues and m_RecentValues at the moment they run.
    /// </summary>
    protected unsafe EditableValueViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType* model, IObservableModelProxy* proxy)
      : base(model, proxy)
    {
      m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<ArrowValueType>();
      m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<ArrowValueType>();
      // Passing false observes the host's standard list and true its recent list; every entry
      // pointer is read as an ArrowValueTypeRecord.
      m_spStandardValuesObserver = new ArrowValueListObserver(NativeBridge.ObserveValues<global::ArrowValueListNative>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.ArrowValueTypeRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.ArrowValueTypeRecord*)value)));
      m_spRecentValuesObserver = new ArrowValueListObserver(NativeBridge.ObserveValues<global::ArrowValueListNative>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.ArrowValueTypeRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.ArrowValueTypeRecord*)value)));
      CopyHostValue();
      // Enter pushes the current Value to the host; changes made to Value without it stay in the
      // view model.
      m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
      // Only the host is told; m_RecentValues is updated when the recent-list observer calls back
      // with the removal.
      m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<ArrowValueType>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
      RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
    }

    /// <summary>
    /// Copies the host's value and flags.
    /// </summary>
    private unsafe void CopyHostValue()
    {
      Host.Value host = NativeBridge.HostValue(RawNativeModel);
      // The cast to ArrowValueType throws when the host's value is of another type.
      Value = (ArrowValueType)host.Get();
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
      // The snapshot is refreshed first so that the base's change notification is seen with
      // current values.
      CopyHostValue();
      base.OnModelChanged(name);
    }
  }
}
