// The half of RectangularAnchorValueBase that joins it to the host: its value lists, commands and
// the copy of the host's value.
using static JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel;

namespace ManagedUI.Interop
{
	public abstract partial class RectangularAnchorValueBase
	{
		protected unsafe RectangularAnchorValueBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			// These must be assigned before the observers are attached, since each observer
			// callback reads StandardValues or RecentValues when it is invoked rather than when it
			// is created.
			StandardValues = new System.Collections.ObjectModel.ObservableCollection<RectangularStockAnchorType>();
			RecentValues = new System.Collections.ObjectModel.ObservableCollection<RectangularStockAnchorType>();
			// The false argument selects the standard values and the true argument on the next
			// line selects the recent ones; every added or removed record is cast to
			// RectangularAnchorValueRecord and mirrored into the matching collection.
			m_spStandardValuesObserver = new ObservableListObserver(NativeBridge.ObserveValues<global::ObservableListNative>(model, false, value => AddCollectionValue(StandardValues, (StandardLayouts.RectangularAnchorValueRecord*)value), value => RemoveCollectionValue(StandardValues, (StandardLayouts.RectangularAnchorValueRecord*)value)));
			m_spRecentValuesObserver = new ObservableListObserver(NativeBridge.ObserveValues<global::ObservableListNative>(model, true, value => AddCollectionValue(RecentValues, (StandardLayouts.RectangularAnchorValueRecord*)value), value => RemoveCollectionValue(RecentValues, (StandardLayouts.RectangularAnchorValueRecord*)value)));
			// The host value is copied before the commands are made, so pressing Enter without an
			// edit writes back the value the host already had.
			CopyHostValue();
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			// The host is asked to remove the recent value; RecentValues is not changed in this
			// lambda.
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<RectangularStockAnchorType>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			// One read from the host feeds Value and every flag, so they stay consistent with each
			// other.
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (RectangularStockAnchorType)host.Get();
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
			// The copy runs for any child name, and before the base raises PropertyChanged, so
			// listeners never see stale flags.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}
