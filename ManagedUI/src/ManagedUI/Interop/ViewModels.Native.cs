// Native half of the handles in ViewModels.cs: the constructor over the target, and the destroy and
// finalize pair, which both reset and free the record.
using ManagedUI.Interop;
using System;

public sealed partial class NativeModelObserver3
{
	/// <summary>
	/// Allocates a 16-byte record, room for the two pointer slots that ConstructNativeRecord writes
	/// on a 64-bit process, and takes a counted reference to the target through it.
	/// </summary>
	public unsafe NativeModelObserver3(global::NativeObserverTarget* target)
	{
		StandardLayouts.NativeModelObserver3Record* storage = (StandardLayouts.NativeModelObserver3Record*)Module1.@new(16ul);
		// The flag tells the finally block whether construction got through; if
		// ConstructNativeRecord throws, the storage is freed there and the exception leaves the
		// constructor with pPtr still unset.
		bool constructed = false;
		StandardLayouts.NativeModelObserver3Record* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				// Frees only the raw storage, since the constructor never returned a record to
				// keep.
				Module1.delete(storage, 16ul);
			}
		}
		// Only reached on success, so pPtr never points at a half-built record.
		pPtr = record;
	}

	/// <summary>
	/// Finalize and destroy share one call: DestroyNativeRecord sets pPtr to null through the ref,
	/// so whichever runs second finds null and frees nothing.
	/// </summary>
	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeHardnessUnitHandle
{
	/// <summary>
	/// Same allocate, construct and free-on-failure pattern as NativeModelObserver3, here holding a
	/// reference to the hardness unit model.
	/// </summary>
	public unsafe NativeHardnessUnitHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* target)
	{
		StandardLayouts.NativeHardnessUnitHandleType* storage = (StandardLayouts.NativeHardnessUnitHandleType*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeHardnessUnitHandleType* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	/// <summary>
	/// Both paths end in DestroyNativeRecord, which frees the record once and leaves pPtr null.
	/// </summary>
	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeHardnessUnitObserver
{
	/// <summary>
	/// Same pattern over the observer target that HardnessUnitViewModelBase attaches for its change
	/// callback.
	/// </summary>
	public unsafe NativeHardnessUnitObserver(global::NativeObserverTarget* target)
	{
		StandardLayouts.NativeHardnessUnitObserverRecord* storage = (StandardLayouts.NativeHardnessUnitObserverRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeHardnessUnitObserverRecord* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeValueObserver
{
	/// <summary>
	/// Same pattern over a value collection; HardnessValueEditorBase holds one of these for the
	/// standard values and one for the recent values.
	/// </summary>
	public unsafe NativeValueObserver(global::ManagedUI.Interop.NativeValueCollection* target)
	{
		StandardLayouts.NativeValueObserverRecord* storage = (StandardLayouts.NativeValueObserverRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeValueObserverRecord* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeIsoGroupHandle
{
	/// <summary>
	/// Same pattern, holding a reference to the ISO group value model.
	/// </summary>
	public unsafe NativeIsoGroupHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* target)
	{
		StandardLayouts.NativeIsoGroupHandleType* storage = (StandardLayouts.NativeIsoGroupHandleType*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeIsoGroupHandleType* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeIsoGroupObserver
{
	/// <summary>
	/// Same pattern over the observer target attached by IsoGroupValueViewModel.
	/// </summary>
	public unsafe NativeIsoGroupObserver(global::NativeObserverTarget* target)
	{
		StandardLayouts.NativeIsoGroupObserverRecord* storage = (StandardLayouts.NativeIsoGroupObserverRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeIsoGroupObserverRecord* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

namespace ManagedUI.Interop
{
	public partial class MaterialModalViewModelBase
	{
		/// <summary>
		/// Wraps the model in a handle that holds its own reference, keeps the proxy pointer as
		/// given, and attaches callbacks whose OnChanged goes to the virtual OnModelChanged, so an
		/// override in a derived class receives the host's notifications.
		/// </summary>
		protected unsafe MaterialModalViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* model, IObservableModelProxy* proxy)
		{
			m_spNativeModel = new global::MaterialModelHandle(model);
			m_pModelProxy = proxy;
			m_spModelObserver = new global::NativeModelObserver3(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
		}

		/// <summary>
		/// The host calls this with the name of the child that changed.
		/// </summary>
		protected virtual void OnModelChanged(string name)
		{
			RaisePropertyChanged(name);
		}

		/// <summary>
		/// Runs the property destroyers once, then resets the observer, whose last reference takes it
		/// off the host.
		/// </summary>
		private void ReleaseResources()
		{
			// The flag makes a second call a no-op; the finally resets the observer and sets the
			// flag even when a destroyer throws, after which the exception still propagates.
			if (!m_IsDisposed)
			{
				try
				{
					m_PropertyDestroyer?.Invoke();
				}
				finally
				{
					m_spModelObserver.reset();
					m_IsDisposed = true;
				}
			}
			// Keeps this object reachable until the observer reset has returned, so the finalizer
			// can't run in the middle of it.
			GC.KeepAlive(this);
		}
	}

	public partial class HardnessUnitViewModelBase
	{
		/// <summary>
		/// Same wiring as MaterialModalViewModelBase, with the hardness unit handle and observer
		/// types.
		/// </summary>
		protected unsafe HardnessUnitViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* model, IObservableModelProxy* proxy)
		{
			m_spNativeModel = new global::NativeHardnessUnitHandle(model);
			m_pModelProxy = proxy;
			m_spModelObserver = new global::NativeHardnessUnitObserver(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
		}

		/// <summary>
		/// The host calls this with the name of the child that changed.
		/// </summary>
		protected virtual void OnModelChanged(string name)
		{
			RaisePropertyChanged(name);
		}

		/// <summary>
		/// Runs the property destroyers once, then resets the observer, whose last reference takes it
		/// off the host.
		/// </summary>
		private void ReleaseResources()
		{
			if (!m_IsDisposed)
			{
				try
				{
					m_PropertyDestroyer?.Invoke();
				}
				finally
				{
					m_spModelObserver.reset();
					m_IsDisposed = true;
				}
			}
			GC.KeepAlive(this);
		}
	}

	public partial class IsoGroupValueViewModel
	{
		/// <summary>
		/// Same wiring for the ISO group value, with its own handle and observer types.
		/// </summary>
		protected unsafe IsoGroupValueViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* model, IObservableModelProxy* proxy)
		{
			m_spNativeModel = new global::NativeIsoGroupHandle(model);
			m_pModelProxy = proxy;
			m_spModelObserver = new global::NativeIsoGroupObserver(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
		}

		/// <summary>
		/// The host calls this with the name of the child that changed.
		/// </summary>
		protected virtual void OnModelChanged(string name)
		{
			RaisePropertyChanged(name);
		}

		/// <summary>
		/// Runs the property destroyers once, then resets the observer, whose last reference takes it
		/// off the host.
		/// </summary>
		private void ReleaseResources()
		{
			if (!m_IsDisposed)
			{
				try
				{
					m_PropertyDestroyer?.Invoke();
				}
				finally
				{
					m_spModelObserver.reset();
					m_IsDisposed = true;
				}
			}
			GC.KeepAlive(this);
		}
	}
}

namespace ManagedUI.Interop
{
	public abstract partial class HardnessValueEditorBase
	{
		/// <summary>
		/// Builds both hardness unit lists before their observers, since the callbacks read the
		/// fields when they run; false picks the standard values and true the recent values, and
		/// each callback casts the raw value to HardnessUnitValueRecord* before changing its list.
		/// </summary>
		protected unsafe HardnessValueEditorBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit>();
			m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit>();
			m_spStandardValuesObserver = new global::NativeValueObserver(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeValueCollection>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.HardnessUnitValueRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.HardnessUnitValueRecord*)value)));
			m_spRecentValuesObserver = new global::NativeValueObserver(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeValueCollection>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.HardnessUnitValueRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.HardnessUnitValueRecord*)value)));
			// Loads the value and flags from the host before the commands are created.
			CopyHostValue();
			// Enter sends Value to the host; Delete removes the chosen unit from the host's recent
			// values.
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			// Takes one host snapshot and copies the value, cast to HardnessUnit, plus all eight
			// flags from it.
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit)host.Get();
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
			// Copies before raising, so PropertyChanged handlers already see the host's new value
			// and flags.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}

namespace ManagedUI.Interop
{
	public partial class HardnessValueEditor
	{
		public unsafe HardnessValueEditor(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* model)
			: base(model, null)
		{
			// OnAssignValueCommand runs first, so the host receives Value as it stands after that
			// call; the base was given a null proxy.
			m_AssignValueCommand = new QuameFen.MVVM.DelegateCommand<string>(value =>
			{
				OnAssignValueCommand(value);
				NativeBridge.SetValue(RawNativeModel, Value);
			});
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}
	}
}
