// The half of EditableValueBase that joins it to the host: its value lists, commands and the copy
// of the host's value.
using static Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;

namespace ManagedUI.Interop
{
	public abstract partial class EditableValueBase
	{
		/// <summary>
		/// Here the lists are the m_StandardValues and m_RecentValues fields; they are assigned
		/// before the observers so the callbacks never add to or remove from null.
		/// </summary>
		protected unsafe EditableValueBase(IEditableCylinderAxis* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis>();
			m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis>();
			// The second argument to ObserveValues is false for the standard list and true for the
			// recent list; entries are read as CylinderAxisValueRecord before being added or
			// removed.
			m_spStandardValuesObserver = new ModelObserver(NativeBridge.ObserveValues<global::NativeObserverTarget>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.CylinderAxisValueRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.CylinderAxisValueRecord*)value)));
			m_spRecentValuesObserver = new ModelObserver(NativeBridge.ObserveValues<global::NativeObserverTarget>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.CylinderAxisValueRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.CylinderAxisValueRecord*)value)));
			// The initial copy fills Value and the flags once; later changes arrive through
			// OnModelChanged.
			CopyHostValue();
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			// Deleting asks the host to drop the entry from its recent list; m_RecentValues
			// follows only through the observer's remove callback.
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis)host.Get();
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
			// Refresh before the base call, so any listener woken by it reads the host's current
			// value and flags, not the previous ones.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}
