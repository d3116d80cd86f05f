// Native half of the handles in Change.cs: the constructor over the target, and the destroy and
// finalize pair, which both reset and free the record.
using ManagedUI.Interop;
using System;

namespace ManagedUI.Interop
{
	public sealed partial class NativeHandleWrapper
	{
		/// <summary>
		/// Allocates 16 bytes, constructs the record over the observable, and stores it in pPtr
		/// only once ConstructNativeRecord returns.
		/// </summary>
		public unsafe NativeHandleWrapper(global::ManagedUI.Interop.NativeObservable* target)
		{
			global::StandardLayouts.NativeHandleWrapperRecord* storage = (global::StandardLayouts.NativeHandleWrapperRecord*)Module1.@new(16ul);
			bool constructed = false;
			global::StandardLayouts.NativeHandleWrapperRecord* record;
			try
			{
				record = Module1.ConstructNativeRecord(storage, target);
				constructed = true;
			}
			finally
			{
				// Frees the storage when construction threw; the exception then leaves the
				// constructor with pPtr unassigned.
				if (!constructed)
				{
					Module1.delete(storage, 16ul);
				}
			}
			pPtr = record;
		}

		private unsafe void DestroyNative()
		{
			Module1.DestroyNativeRecord(ref pPtr);
		}

		/// <summary>
		/// Same body as DestroyNative; pPtr is passed by reference so DestroyNativeRecord can reset
		/// the field.
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Module1.DestroyNativeRecord(ref pPtr);
		}
	}
}

public sealed partial class NativeMaterialReferenceHandle
{
	/// <summary>
	/// Handle over a material reference; ObservableViewModelBase keeps one as m_spNativeModel.
	/// </summary>
	public unsafe NativeMaterialReferenceHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* target)
	{
		global::StandardLayouts.NativeReferencePointer* storage = (global::StandardLayouts.NativeReferencePointer*)Module1.@new(16ul);
		bool constructed = false;
		global::StandardLayouts.NativeReferencePointer* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class ModelObserverHandle2
{
	/// <summary>
	/// Observer handle built the same way; ObservableViewModelBase wraps its attached observer in
	/// one.
	/// </summary>
	public unsafe ModelObserverHandle2(global::NativeObserverTarget* target)
	{
		global::StandardLayouts.ModelObserverHandle2Record* storage = (global::StandardLayouts.ModelObserverHandle2Record*)Module1.@new(16ul);
		bool constructed = false;
		global::StandardLayouts.ModelObserverHandle2Record* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeMaterialListHandle
{
	/// <summary>
	/// Same pattern over the material list.
	/// </summary>
	public unsafe NativeMaterialListHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* target)
	{
		global::StandardLayouts.NativeListPointer* storage = (global::StandardLayouts.NativeListPointer*)Module1.@new(16ul);
		bool constructed = false;
		global::StandardLayouts.NativeListPointer* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class ListObserverHandle
{
	public unsafe ListObserverHandle(global::NativeObserverTarget* target)
	{
		global::StandardLayouts.ListObserverHandleRecord* storage = (global::StandardLayouts.ListObserverHandleRecord*)Module1.@new(16ul);
		bool constructed = false;
		global::StandardLayouts.ListObserverHandleRecord* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

namespace ManagedUI.Interop
{
	public partial class ObservableViewModelBase
	{
		/// <summary>
		/// The model is held through its handle and the proxy as a raw pointer, and the observer is
		/// attached with OnModelChanged as its callback. The delegate binds the virtual method, so
		/// an override such as EditableValueViewModelBase's receives the host's change notices.
		/// </summary>
		protected unsafe ObservableViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* model, IObservableModelProxy* proxy)
		{
			m_spNativeModel = new global::NativeMaterialReferenceHandle(model);
			m_pModelProxy = proxy;
			m_spModelObserver = new global::ModelObserverHandle2(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
			// m_IsDisposed makes the teardown run once; later calls only reach the KeepAlive.
			if (!m_IsDisposed)
			{
				try
				{
					m_PropertyDestroyer?.Invoke();
				}
				finally
				{
					// Sits in the finally, so the observer is reset and the flag set even when a
					// destroyer throws; that exception still propagates.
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
	public abstract partial class EditableValueViewModelBase
	{
		protected unsafe EditableValueViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* model, IObservableModelProxy* proxy)
			: base(model, proxy)
		{
			// Both collections are assigned before their observers are built, so every add or
			// remove callback finds its collection set.
			m_StandardValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue>();
			m_RecentValues = new System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue>();
			// The two observers on the same model differ only in the flag: false feeds
			// m_StandardValues and true feeds m_RecentValues. Each casts the raw value to an
			// IsoGroupValueRecord pointer before adding or removing it.
			m_spStandardValuesObserver = new global::ManagedUI.Interop.NativeHandleWrapper(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeObservable>(model, false, value => AddCollectionValue(m_StandardValues, (StandardLayouts.IsoGroupValueRecord*)value), value => RemoveCollectionValue(m_StandardValues, (StandardLayouts.IsoGroupValueRecord*)value)));
			m_spRecentValuesObserver = new global::ManagedUI.Interop.NativeHandleWrapper(NativeBridge.ObserveValues<global::ManagedUI.Interop.NativeObservable>(model, true, value => AddCollectionValue(m_RecentValues, (StandardLayouts.IsoGroupValueRecord*)value), value => RemoveCollectionValue(m_RecentValues, (StandardLayouts.IsoGroupValueRecord*)value)));
			// Fills Value and its flags from the host before the commands exist.
			CopyHostValue();
			// Enter writes the current Value back to the host; Delete asks the host to remove the
			// given recent value.
			m_EnterKeyCommand = new QuameFen.MVVM.DelegateCommand(() => NativeBridge.SetValue(RawNativeModel, Value));
			m_DeleteCommand = new QuameFen.MVVM.DelegateCommand<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue>(value => NativeBridge.RemoveRecentValue(RawNativeModel, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
		}

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private unsafe void CopyHostValue()
		{
			// One host value is read once and all nine properties are copied from it; the cast
			// throws if the host value is of another type than ISOGroupValue.
			Host.Value host = NativeBridge.HostValue(RawNativeModel);
			Value = (global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue)host.Get();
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
			// Every change, whatever its name, recopies all properties, and does so before
			// forwarding, so listeners notified with name read the refreshed values.
			CopyHostValue();
			base.OnModelChanged(name);
		}
	}
}

namespace ManagedUI.Interop
{
	public partial class EditableEnumValueViewModel2
	{
		public unsafe EditableEnumValueViewModel2(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* model)
			: base(model, null)
		{
			m_AssignValueCommand = new QuameFen.MVVM.DelegateCommand<string>(value =>
			{
				// OnAssignValueCommand runs first, so the host receives Value as that call left
				// it.
				OnAssignValueCommand(value);
				NativeBridge.SetValue(RawNativeModel, Value);
			});
			RegisterPropertyDestroyer(DestroyAssignValueCommandProperty);
		}
	}
}
