// The half of CylindricalAnchorValueBase that joins it to the host: its value lists, commands and
// the copy of the host's value.
using static JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel;

namespace ManagedUI.Interop
{
	public abstract partial class CylindricalAnchorValueBase
	{
		/// <summary>
		/// Collections come first: the observer callbacks read StandardValues and RecentValues each
		/// time they fire, so those must not be null once the observers exist.
		/// </summary>
		protected unsafe CylindricalAnchorValueBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			StandardValues = new System.Collections.ObjectModel.ObservableCollection<CylindricalStockAnchorType>();
			RecentValues = new System.Collections.ObjectModel.ObservableCollection<CylindricalStockAnchorType>();
			// false selects the host's standard list and true its recent list; each entry arrives
			// as a pointer read as a CylindricalAnchorValueRecord.
			m_spStandardValuesObserver = new NativeCylindricalValuesObserver(NativeBridge.ObserveValues<global::NativeValueEntry>(model, false, value => AddCollectionValue(StandardValues, (StandardLayouts.CylindricalAnchorValueRecord*)value), value => RemoveCollectionValue(StandardValues, (StandardLayouts.CylindricalAnchorValueRecord*)value)));
			m_spRecentValuesObserver = new NativeCylindricalValuesObserver(NativeBridge.ObserveValues<global::NativeValueEntry>(model, true, value => AddCollectionValue(RecentValues, (StandardLayouts.CylindricalAnchorValueRecord*)value), value => RemoveCollectionValue(RecentValues, (StandardLayouts.CylindricalAnchorValueRecord*)value)));
			CopyHostValue();
			// Enter sends the current Value to the host through SetValue; setting Value by itself
			// only changes the view model.
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			// Removal goes to the host only; RecentValues shrinks when the recent observer calls
			// back.
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<CylindricalStockAnchorType>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			// host.Get() is cast to CylindricalStockAnchorType, so a value of any other type makes
			// the cast throw.
			Value = (CylindricalStockAnchorType)host.Get();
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
			// The name is ignored here; the full copy runs first so the base's notification finds
			// fresh values.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}
