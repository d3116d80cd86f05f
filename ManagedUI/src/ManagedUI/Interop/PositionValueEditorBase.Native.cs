// The half of PositionValueEditorBase that joins it to the host: its value lists, commands and the
// copy of the host's value.
using static JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel;

namespace ManagedUI.Interop
{
	public abstract partial class PositionValueEditorBase
	{
		/// <summary>
		/// The base constructor runs first, so RawNativeModel and the change callback are ready
		/// before the value lists and commands below are built.
		/// </summary>
		protected unsafe PositionValueEditorBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditablePosition* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			// Both collections must exist before the observers below are attached, because the
			// observers' callbacks read StandardValues and RecentValues at the moment each
			// callback fires.
			StandardValues = new System.Collections.ObjectModel.ObservableCollection<Position>();
			RecentValues = new System.Collections.ObjectModel.ObservableCollection<Position>();
			// The false flag ties this observer to the standard values and the true flag below
			// ties the next one to the recent values; each adds or removes the record it gets as a
			// Position entry.
			m_spStandardValuesObserver = new ValueProxyHandle(NativeBridge.ObserveValues<global::ValueProxy>(model, false, value => AddCollectionValue(StandardValues, (StandardLayouts.PositionValueRecord*)value), value => RemoveCollectionValue(StandardValues, (StandardLayouts.PositionValueRecord*)value)));
			m_spRecentValuesObserver = new ValueProxyHandle(NativeBridge.ObserveValues<global::ValueProxy>(model, true, value => AddCollectionValue(RecentValues, (StandardLayouts.PositionValueRecord*)value), value => RemoveCollectionValue(RecentValues, (StandardLayouts.PositionValueRecord*)value)));
			// This seeds Value and the flags before the commands exist, so Enter sends the host's
			// own value if nothing was edited.
			CopyHostValue();
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			// This asks the host to drop the value and does not edit RecentValues here.
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<Position>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			// All fields below come from this one read, so Value and the flags agree.
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (Position)host.Get();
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
			// Every change, whatever its name, recopies the value and all flags before
			// PropertyChanged is raised, so handlers read fresh values.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}
