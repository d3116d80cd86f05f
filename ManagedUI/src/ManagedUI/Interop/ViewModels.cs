/*
 * Wraps native material-modal models in managed view models. Small sealed handle and observer
 * classes each hold a pointer to a native record: they read the native interface pointer out of
 * it, reset it through Module1, and release it when disposed. Three view model bases each own one
 * handle and one observer, expose the raw native pointer, and raise property-changed and
 * errors-changed events from a delegate kept in a field. HardnessValueEditorBase adds two value
 * observers whose native value records become HardnessUnit entries in observable collections.
 * Disposal tears these down in a fixed order: value observers first, then resources, the model
 * observer and the native model.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using ManagedUI.Interop;

public sealed partial class NativeModelObserver3 : IDisposable
{
	/// <summary>
	/// Hands the record pointer to Module1, which resets the native observer it holds; the managed
	/// wrapper itself stays alive.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeModelObserver3(this.pPtr);
		// Keeps this wrapper reachable until the native call returns, so a finalizer cannot run
		// and free pPtr while Module1 is still using it.
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Dispose(true) comes from Dispose() and destroys the native record; Dispose(false) is the
	/// finalizer path and uses FinalizeNative, which must not touch other managed objects.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		// The native record has already been destroyed, so the finalizer is cancelled to keep it
		// from being released a second time.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Points at a native record whose first pointer-sized field is the wrapped native object; it
	/// is passed as is to the Module1 reset call.
	/// </summary>
	private unsafe StandardLayouts.NativeModelObserver3Record* pPtr;
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class MaterialModalViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// The add and remove accessors store subscribers in one multicast delegate field, which
		/// raise_PropertyChanged reads.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so two threads subscribing at once cannot each
			// combine with the old delegate and lose the other's handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Copies the field to a local first, so an unsubscribe on another thread between the
			// null check and the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler propertyChanged = this.m_PropertyChangedHandler;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(sender, e);
		}

		/// <summary>
		/// Always uses this object as the sender, whatever raise_PropertyChanged is given
		/// elsewhere.
		/// </summary>
		public virtual void RaisePropertyChanged(string propertyName)
		{
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors { get; }

		/// <summary>
		/// Built the same way as PropertyChanged: a synchronized combine or remove on a private
		/// delegate field.
		/// </summary>
		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> eventHandler = this.m_ErrorsChangedHandler;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(sender, e);
		}

		public bool IsInvalid { get; }

		/// <summary>
		/// Hidden from property grids because it is a raw native pointer; it returns the material
		/// model that the owned handle holds at the moment of the call.
		/// </summary>
		[Browsable(false)]
		public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* RawNativeModel
		{
			get
			{
				global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* result = this.m_spNativeModel.GetMaterialModel();
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Gathers teardown actions into one multicast delegate, adding each distinct action at
		/// most once.
		/// </summary>
		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Delegates compare equal when they have the same target and method, so a second
			// registration of the same destroyer finds index 0 or higher and is skipped.
			// Registering A, then B, then A again leaves the list as A, B.
			if (this.m_PropertyDestroyer == null || Array.LastIndexOf<Delegate>(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				this.m_PropertyDestroyer = (Action)Delegate.Combine(this.m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the disposing path does work here. A finalizer call with false releases nothing,
		/// because the handle and observer fields are finalizable objects of their own.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The nested finally blocks make sure the model observer is disposed and then the
				// native model, even if ReleaseResources or the observer's Dispose throws.
				// Stopping observation before the observed model goes away keeps notifications
				// from reaching a freed model.
				try
				{
					this.ReleaseResources();
					return;
				}
				finally
				{
					try
					{
						this.m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							this.m_spNativeModel.Dispose();
						}
						finally
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the full teardown, including overrides of Dispose(bool) in derived classes, and
		/// then cancels finalization.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Always uses this object as the sender; a null propertyName is passed through to the
		/// event args unchanged.
		/// </summary>
		public void RaiseErrorsChanged(string propertyName)
		{
			this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		/// <summary>
		/// Owns the native material model. It is disposed last in Dispose(bool), after the observer
		/// that watches it.
		/// </summary>
		protected readonly global::MaterialModelHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		/// <summary>
		/// Set to true by the property destroyer methods in derived classes before they clear their
		/// command fields.
		/// </summary>
		protected bool m_InPropertyDestroyer;

		/// <summary>
		/// Observer of the native model. It is disposed before m_spNativeModel.
		/// </summary>
		private readonly global::NativeModelObserver3 m_spModelObserver;

		private bool m_IsDisposed;

		/// <summary>
		/// Null until the first RegisterPropertyDestroyer call; afterwards it holds each registered
		/// destroyer once, in registration order.
		/// </summary>
		private Action m_PropertyDestroyer;
	}
}

public sealed partial class NativeHardnessUnitHandle : IDisposable
{
	/// <summary>
	/// Reads the first pointer-sized field of the native record as the editable hardness unit
	/// interface pointer; the handle keeps ownership.
	/// </summary>
	public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* get()
	{
		// pPtr is treated as a pointer to a pointer, so this dereference yields the interface
		// pointer stored in the record, not the record's own address.
		Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit**)this.pPtr;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Returns the same pointer as get(); it is the member-access form used by callers that go
	/// through the handle like a smart pointer.
	/// </summary>
	public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* op_MemberSelection()
	{
		Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit**)this.pPtr;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Asks Module1 to reset the native handle. RawNativeModel in HardnessUnitViewModelBase reads
	/// from this handle, so it is affected by the reset.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeHardnessUnitHandle(this.pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Same split as the other wrappers: DestroyNative when called from Dispose(), FinalizeNative
	/// from the finalizer.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	private unsafe StandardLayouts.NativeHardnessUnitHandleType* pPtr;
}

public sealed partial class NativeHardnessUnitObserver : IDisposable
{
	/// <summary>
	/// Resets the native hardness unit observer through Module1 and keeps this wrapper alive until
	/// that call returns.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeHardnessUnitObserver(this.pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// DestroyNative releases the observer on explicit disposal; FinalizeNative covers the
	/// finalizer path.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	private unsafe StandardLayouts.NativeHardnessUnitObserverRecord* pPtr;
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class HardnessUnitViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// Same order as the material modal base: ReleaseResources, then the model observer, then
		/// the native hardness unit handle, with each step guarded by a finally.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
					return;
				}
				finally
				{
					try
					{
						this.m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							this.m_spNativeModel.Dispose();
						}
						finally
						{
						}
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Subscriptions go through synchronized accessors, so concurrent add and remove calls on
		/// the same instance are serialized.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reading the field into a local once makes the null check and the invocation use the
			// same delegate.
			PropertyChangedEventHandler propertyChanged = this.m_PropertyChangedHandler;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors { get; }

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> errorsChanged = this.m_ErrorsChangedHandler;
			if (errorsChanged == null)
			{
				return;
			}
			errorsChanged(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		public bool IsInvalid { get; }

		/// <summary>
		/// Hidden from property grids; it calls get() on the owned handle, so it returns whatever
		/// interface pointer the native record currently stores.
		/// </summary>
		[Browsable(false)]
		public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* RawNativeModel
		{
			get
			{
				global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* result = this.m_spNativeModel.get();
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Adds a destroyer only when it is not already in the invocation list, so repeated
		/// registration does not make teardown run twice.
		/// </summary>
		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			if (this.m_PropertyDestroyer == null || Array.LastIndexOf<Delegate>(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				this.m_PropertyDestroyer = (Action)Delegate.Combine(this.m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		/// <summary>
		/// Owns the native hardness unit handle. Dispose(bool) disposes it after m_spModelObserver.
		/// </summary>
		protected readonly global::NativeHardnessUnitHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		/// <summary>
		/// Observer of the hardness unit model, released before the handle it observes.
		/// </summary>
		private readonly global::NativeHardnessUnitObserver m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;
	}
}

public sealed partial class NativeValueObserver : IDisposable
{
	/// <summary>
	/// Returns the native value collection pointer stored in the first field of the observer
	/// record; ReleaseValueObservers passes it to DetachValueCollection.
	/// </summary>
	public unsafe global::ManagedUI.Interop.NativeValueCollection* op_MemberSelection()
	{
		global::ManagedUI.Interop.NativeValueCollection* result = *(global::ManagedUI.Interop.NativeValueCollection**)this.pPtr;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Resets the native value observer. ReleaseValueObservers calls this only after the collection
	/// has been detached.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeValueObserver(this.pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Explicit disposal destroys the native observer record; the finalizer path finalizes it
	/// instead.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	private unsafe StandardLayouts.NativeValueObserverRecord* pPtr;
}

namespace ManagedUI.Interop
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract partial class HardnessValueEditorBase : HardnessUnitViewModelBase, IDisposable
	{
		/// <summary>
		/// Derived classes turn a native value record into a HardnessUnit and add it to the given
		/// standard or recent values collection.
		/// </summary>
		protected abstract unsafe void AddCollectionValue(ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> collection, StandardLayouts.HardnessUnitValueRecord* spValue);

		/// <summary>
		/// The counterpart of AddCollectionValue: the record is converted the same way so that an
		/// equal entry can be found and removed.
		/// </summary>
		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> collection, StandardLayouts.HardnessUnitValueRecord* spValue);

		/// <summary>
		/// On explicit disposal the order is: detach and reset both value observers, run the base
		/// teardown, then dispose the recent values observer and then the standard values observer.
		/// Each step sits in a finally, so a throw in an earlier one still lets the later ones run.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseValueObservers();
					return;
				}
				finally
				{
					try
					{
						// The base call disposes the model observer and the hardness unit handle
						// after the value observers have been detached.
						base.Dispose(true);
					}
					finally
					{
						try
						{
							// The value observer wrappers are disposed only after their native
							// collections have been detached and reset in ReleaseValueObservers.
							this.m_spRecentValuesObserver.Dispose();
						}
						finally
						{
							try
							{
								this.m_spStandardValuesObserver.Dispose();
							}
							finally
							{
							}
						}
					}
				}
			}
			// This is reached only when disposing is false, because the return inside the try
			// above leaves the method once its finally blocks have run.
			try
			{
			}
			finally
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Detaches the standard values collection before resetting its observer, then does the
		/// same for the recent values. This keeps each collection from being left attached to an
		/// observer that has already been reset.
		/// </summary>
		private unsafe void ReleaseValueObservers()
		{
			// The observers are released once; a later Dispose finds this flag set and skips them.
			if (!this.m_IsDisposed)
			{
				global::Module1.DetachValueCollection(this.m_spStandardValuesObserver.op_MemberSelection());
				this.m_spStandardValuesObserver.reset();
				global::Module1.DetachValueCollection(this.m_spRecentValuesObserver.op_MemberSelection());
				this.m_spRecentValuesObserver.reset();
				this.m_IsDisposed = true;
			}
		}

		[Category("EditableValue")]
		[DisplayName("EnterKeyCommand")]
		public ICommand EnterKeyCommand
		{
			get
			{
				return this.m_EnterKeyCommand;
			}
		}

		/// <summary>
		/// Clears the command and notifies bindings before disposing it, so a binding that reads
		/// EnterKeyCommand during the notification gets null rather than a disposed command.
		/// </summary>
		private void DestroyEnterKeyCommandProperty()
		{
			this.m_InPropertyDestroyer = true;
			ICommand enterKeyCommand = this.m_EnterKeyCommand;
			// The old command is kept in a local so that it can still be disposed after the field
			// is cleared.
			this.m_EnterKeyCommand = null;
			this.RaisePropertyChanged("EnterKeyCommand");
			// Commands that do not implement IDisposable are only dropped; nothing else is
			// released for them.
			IDisposable disposable = enterKeyCommand as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		[DisplayName("DeleteCommand")]
		[Category("EditableValue")]
		public ICommand DeleteCommand
		{
			get
			{
				return this.m_DeleteCommand;
			}
		}

		/// <summary>
		/// Virtual, so a derived editor can store the value elsewhere. HardnessValueEditor
		/// overrides it with an auto-property, which leaves m_Value unused for that type.
		/// </summary>
		[Category("EditableValue")]
		public virtual JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
			}
		}

		[Category("EditableValue")]
		public bool IsEnabled { get; set; }

		[Category("EditableValue")]
		public bool IsReadOnly { get; set; }

		[Category("EditableValue")]
		public bool IsHardLocked { get; set; }

		[Category("EditableValue")]
		public bool IsSoftLocked { get; set; }

		[Category("EditableValue")]
		public bool HasSyntaxError { get; set; }

		[Category("EditableValue")]
		public bool HasValue { get; set; }

		/// <summary>
		/// The setter replaces the collection reference without raising PropertyChanged, so
		/// bindings to the old collection are not told about the change.
		/// </summary>
		[Category("EditableValue")]
		public ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> StandardValues
		{
			get
			{
				return this.m_StandardValues;
			}
			set
			{
				this.m_StandardValues = value;
			}
		}

		[Category("EditableValue")]
		public bool UseRecentValues { get; set; }

		[Category("EditableValue")]
		public bool CanRemoveRecentValues { get; set; }

		/// <summary>
		/// Filled and emptied through AddCollectionValue and RemoveCollectionValue, the same as
		/// StandardValues. Assigning a new collection here raises no notification.
		/// </summary>
		[Category("EditableValue")]
		public ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> RecentValues
		{
			get
			{
				return this.m_RecentValues;
			}
			set
			{
				this.m_RecentValues = value;
			}
		}

		/// <summary>
		/// Builds the debugger text by wrapping Value in braces. Value is a HardnessUnit enum, so a
		/// member named X shows as {X}, and an undefined numeric value such as 7 shows as {7}.
		/// </summary>
		protected virtual string DebuggerDisplay
		{
			get
			{
				string result = string.Concat(new string[]
				{
					"{",
					this.Value.ToString(),
					"}"
				});
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Private to this class and separate from the base class flag of the same name. It only
		/// records whether ReleaseValueObservers has already run.
		/// </summary>
		private bool m_IsDisposed;

		private ICommand m_EnterKeyCommand;

		private ICommand m_DeleteCommand;

		private global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit m_Value;

		private ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> m_StandardValues;

		private ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> m_RecentValues;

		/// <summary>
		/// Disposed before m_spStandardValuesObserver during teardown.
		/// </summary>
		private readonly global::NativeValueObserver m_spStandardValuesObserver;

		private readonly global::NativeValueObserver m_spRecentValuesObserver;
	}
}

namespace ManagedUI.Interop
{
	public partial class HardnessValueEditor : HardnessValueEditorBase
	{
		/// <summary>
		/// NativeBridge.ValueOf returns an object that is unboxed to HardnessUnit. Adding it to the
		/// ObservableCollection raises its CollectionChanged event.
		/// </summary>
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> collection, StandardLayouts.HardnessUnitValueRecord* spValue)
		{
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit)NativeBridge.ValueOf(spValue));
		}

		/// <summary>
		/// Removes the first entry equal to the converted value. If no entry matches, Remove
		/// returns false and the collection stays unchanged.
		/// </summary>
		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit> collection, StandardLayouts.HardnessUnitValueRecord* spValue)
		{
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit)NativeBridge.ValueOf(spValue));
		}

		/// <summary>
		/// Marks this level disposed, then always runs the base teardown in a finally. A finalizer
		/// call with false goes straight to the base with false.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!this.m_IsDisposed)
					{
						this.m_IsDisposed = true;
					}
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
			}
			finally
			{
				base.Dispose(false);
			}
		}

		[Browsable(false)]
		[DisplayName("AssignValueCommand")]
		public ICommand AssignValueCommand
		{
			get
			{
				return this.m_AssignValueCommand;
			}
		}

		/// <summary>
		/// Follows the same pattern as the enter key command: set the destroyer flag, clear the
		/// field, notify, then dispose the old command if it is disposable.
		/// </summary>
		private void DestroyAssignValueCommandProperty()
		{
			this.m_InPropertyDestroyer = true;
			ICommand assignValueCommand = this.m_AssignValueCommand;
			this.m_AssignValueCommand = null;
			this.RaisePropertyChanged("AssignValueCommand");
			IDisposable disposable = assignValueCommand as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// This auto-property replaces the base's field-backed Value. Both the base DebuggerDisplay
		/// and OnAssignValueCommand read and write this backing store.
		/// </summary>
		public override JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit Value { get; set; }

		/// <summary>
		/// Enum.Parse accepts a member name or a numeric string. For example "2" yields the value 2
		/// even if no member has it, an unknown name throws ArgumentException, and null throws
		/// ArgumentNullException, in each case leaving Value unchanged.
		/// </summary>
		private void OnAssignValueCommand(string value)
		{
			this.Value = (JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit)Enum.Parse(typeof(JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.HardnessUnit), value);
			GC.KeepAlive(this);
		}

		private bool m_IsDisposed;

		private ICommand m_AssignValueCommand;
	}
}

public sealed partial class NativeIsoGroupHandle : IDisposable
{
	/// <summary>
	/// Reads the editable ISO group value interface pointer from the first field of the native
	/// record; ownership stays with this handle.
	/// </summary>
	public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* get()
	{
		Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue**)this.pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* op_MemberSelection()
	{
		Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* result = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue**)this.pPtr;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Resets the native ISO group handle through Module1; later reads through get() reflect the
	/// reset record.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeIsoGroupHandle(this.pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// DestroyNative runs on explicit disposal; FinalizeNative runs when the finalizer reaches it.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	private unsafe StandardLayouts.NativeIsoGroupHandleType* pPtr;
}

public sealed partial class NativeIsoGroupObserver : IDisposable
{
	/// <summary>
	/// Passes the observer record to Module1 for reset and keeps the wrapper reachable for the
	/// duration of the call.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetNativeIsoGroupObserver(this.pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Chooses DestroyNative or FinalizeNative depending on whether the call came from Dispose() or
	/// from the finalizer.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.DestroyNative();
			return;
		}
		this.FinalizeNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}

	private unsafe StandardLayouts.NativeIsoGroupObserverRecord* pPtr;
}

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class IsoGroupValueViewModel : IViewModelBase, IDisposable
	{
		/// <summary>
		/// Tears down in the same order as the other view model bases: ReleaseResources, then the
		/// ISO group observer, then the handle. A finalizer call does nothing here.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
					return;
				}
				finally
				{
					try
					{
						this.m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							this.m_spNativeModel.Dispose();
						}
						finally
						{
						}
					}
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Subscriber changes are serialized by locking on the instance and are stored in
		/// m_PropertyChangedHandler.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Combine(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_PropertyChangedHandler = (PropertyChangedEventHandler)Delegate.Remove(this.m_PropertyChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler propertyChanged = this.m_PropertyChangedHandler;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(sender, e);
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors { get; }

		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_ErrorsChangedHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(this.m_ErrorsChangedHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			EventHandler<DataErrorsChangedEventArgs> errorsChanged = this.m_ErrorsChangedHandler;
			if (errorsChanged == null)
			{
				return;
			}
			errorsChanged(sender, e);
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}

		public bool IsInvalid { get; }

		/// <summary>
		/// Hidden from property grids; it returns the ISO group value pointer currently held by the
		/// native handle.
		/// </summary>
		[Browsable(false)]
		public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* RawNativeModel
		{
			get
			{
				global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* result = this.m_spNativeModel.get();
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Skips a destroyer that is already registered, so each distinct teardown action runs once
		/// when the combined delegate is invoked.
		/// </summary>
		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			if (this.m_PropertyDestroyer == null || Array.LastIndexOf<Delegate>(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				this.m_PropertyDestroyer = (Action)Delegate.Combine(this.m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		public static string IsInvalidPropertyName;

		public static string ErrorSeverity;

		public static string WarningSeverity;

		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChangedHandler;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChangedHandler;

		protected readonly global::NativeIsoGroupHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		/// <summary>
		/// Watches the ISO group model and is disposed before m_spNativeModel, so no notification
		/// reaches a released model.
		/// </summary>
		private readonly global::NativeIsoGroupObserver m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;
	}
}
