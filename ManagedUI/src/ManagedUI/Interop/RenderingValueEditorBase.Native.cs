// The half of RenderingValueEditorBase that joins it to the host: its value lists, commands and the
// copy of the host's value.
using static JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel;

namespace ManagedUI.Interop
{
	public abstract partial class RenderingValueEditorBase
	{
		protected unsafe RenderingValueEditorBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			// Created ahead of the observers because their add and remove callbacks read
			// StandardValues and RecentValues each time a callback fires.
			StandardValues = new System.Collections.ObjectModel.ObservableCollection<ThreadRendering>();
			RecentValues = new System.Collections.ObjectModel.ObservableCollection<ThreadRendering>();
			// The false argument binds this observer to the standard values and the true argument
			// below binds the recent ones; each record passed in is cast to
			// ThreadRenderingValueRecord and added to or removed from its collection.
			m_spStandardValuesObserver = new NativeRenderingObserverReference(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeRenderingList>(model, false, value => AddCollectionValue(StandardValues, (StandardLayouts.ThreadRenderingValueRecord*)value), value => RemoveCollectionValue(StandardValues, (StandardLayouts.ThreadRenderingValueRecord*)value)));
			m_spRecentValuesObserver = new NativeRenderingObserverReference(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeRenderingList>(model, true, value => AddCollectionValue(RecentValues, (StandardLayouts.ThreadRenderingValueRecord*)value), value => RemoveCollectionValue(RecentValues, (StandardLayouts.ThreadRenderingValueRecord*)value)));
			// Copying before the commands are built means the Enter command starts out holding the
			// host's current value.
			CopyHostValue();
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			// The removal goes to the host; this lambda leaves RecentValues untouched.
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<ThreadRendering>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			// A single host read supplies Value and all flags, so they describe the same state.
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (ThreadRendering)host.Get();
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
			// Any change notification recopies everything first, so handlers of the raised
			// PropertyChanged read updated values.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}
