#pragma warning disable CS1591

using ManagedUI.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace ManagedUI.Interop
{
	/// <summary>
	/// the inner value communicator which is used to communicate value changes to view models.
	/// </summary>
	public sealed unsafe partial class NativeHandleWrapper : global::System.IDisposable
	{
		private global::StandardLayouts.NativeHandleWrapperRecord* pPtr;

		[global::System.Runtime.CompilerServices.SpecialName]
		public global::ManagedUI.Interop.NativeObservable* op_MemberSelection()
		{
			// The native record begins with the held pointer, so reading its first eight bytes
			// yields the observable object; this assumes a 64-bit process.
			global::ManagedUI.Interop.NativeObservable* result = (global::ManagedUI.Interop.NativeObservable*)(*(long*)pPtr);
			// Keeps this wrapper reachable until the pointer has been read, so a finalizer cannot
			// release the native record while it is being dereferenced.
			GC.KeepAlive(this);
			return result;
		}

		public void reset()
		{
			global::Module1.ResetNativeHandleWrapper(pPtr);
			GC.KeepAlive(this);
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyNative();
			}
			else
			{
				FinalizeNative();
			}
		}

		/// <summary>
		/// release unmanaged memory.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}

namespace ManagedUI.Interop
{
	/// <summary>
	/// view model for model editable values.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract unsafe partial class EditableValueViewModelBase : global::ManagedUI.Interop.IsoGroupValueViewModel, IDisposable
	{
		private bool m_IsDisposed;

		private ICommand m_EnterKeyCommand;

		private ICommand m_DeleteCommand;

		private global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue m_Value;

		private global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> m_StandardValues;

		private global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> m_RecentValues;

		private readonly global::ManagedUI.Interop.NativeHandleWrapper m_spStandardValuesObserver;

		private readonly global::ManagedUI.Interop.NativeHandleWrapper m_spRecentValuesObserver;

		protected abstract void AddCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> collection, global::StandardLayouts.IsoGroupValueRecord* spValue);

		protected abstract void RemoveCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> collection, global::StandardLayouts.IsoGroupValueRecord* spValue);

		private void ReleaseValueObservers()
		{
			// The flag makes a second call skip the observer steps.
			if (!m_IsDisposed)
			{
				// Each observer is handed to Module1.DetachNativeObservable before its handle is
				// reset, because once reset the pointer can no longer be reached through
				// op_MemberSelection.
				global::Module1.DetachNativeObservable(m_spStandardValuesObserver.op_MemberSelection());
				// Resetting releases this wrapper's reference to the standard-values observer, but the
				// wrapper itself is disposed later, in Dispose.
				m_spStandardValuesObserver.reset();
				global::Module1.DetachNativeObservable(m_spRecentValuesObserver.op_MemberSelection());
				m_spRecentValuesObserver.reset();
				m_IsDisposed = true;
			}
		}

		/// <summary>Command for enter key event.</summary>
		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public ICommand EnterKeyCommand => m_EnterKeyCommand;

		private void DestroyEnterKeyCommandProperty()
		{
			// Sets the base flag that marks a property teardown as in progress before subscribers
			// are notified.
			m_InPropertyDestroyer = true;
			ICommand enterKeyCommand = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			// Listeners are told the command is now null before the old instance is disposed, so
			// bindings stop using it before it becomes unusable.
			RaisePropertyChanged("EnterKeyCommand");
			if (enterKeyCommand is IDisposable disposable)
			{
				disposable.Dispose();
			}
			// Keeps this object alive until notification and disposal have both finished.
			GC.KeepAlive(this);
		}

		/// <summary>Command for delete event.</summary>
		[Category("EditableValue")]
		[DisplayName("DeleteCommand")]
		public ICommand DeleteCommand => m_DeleteCommand;

		/// <summary>Current value.</summary>
		[Category("EditableValue")]
		public virtual global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}

		/// <summary>Whether modification is enabled.</summary>
		[Category("EditableValue")]
		public bool IsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether the current value is read only or not.</summary>
		[Category("EditableValue")]
		public bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether the current value comes from config.</summary>
		[Category("EditableValue")]
		public bool IsHardLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether the current value comes from soft locked data.</summary>
		[Category("EditableValue")]
		public bool IsSoftLocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether the current value has a syntax error.</summary>
		[Category("EditableValue")]
		public bool HasSyntaxError
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether the current mode has a value.</summary>
		[Category("EditableValue")]
		public bool HasValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Standard values.</summary>
		[Category("EditableValue")]
		public global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> StandardValues
		{
			get
			{
				return m_StandardValues;
			}
			set
			{
				m_StandardValues = value;
			}
		}

		/// <summary>Whether the recent value is used or not.</summary>
		[Category("EditableValue")]
		public bool UseRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Whether it's able to remove recent values or not.</summary>
		[Category("EditableValue")]
		public bool CanRemoveRecentValues
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>Recent values.</summary>
		[Category("EditableValue")]
		public global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> RecentValues
		{
			get
			{
				return m_RecentValues;
			}
			set
			{
				m_RecentValues = value;
			}
		}

		protected virtual string DebuggerDisplay
		{
			get
			{
				// The expression inside the braces is shown as the debugger summary for this object.
				string result = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return result;
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Order of teardown: first the observers are detached and reset, then the base view
			// model releases its native model, and last the two observer wrappers are disposed.
			// Each step sits in a finally block, so a failure in one step still lets the later
			// ones run.
			if (disposing)
			{
				try
				{
					ReleaseValueObservers();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							((global::System.IDisposable)m_spRecentValuesObserver).Dispose();
						}
						finally
						{
							((global::System.IDisposable)m_spStandardValuesObserver).Dispose();
						}
					}
				}
			}
			else
			{
				// On the finalizer path only the base is called, and the observer wrappers are
				// left to their own finalizers, because other managed objects may already be
				// collected at that point.
				base.Dispose(false);
			}
		}
	}

	/// <summary>
	/// view model for editable enum value.
	/// </summary>
	public unsafe partial class EditableEnumValueViewModel2 : global::ManagedUI.Interop.EditableValueViewModelBase
	{
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> collection, StandardLayouts.IsoGroupValueRecord* spValue)
		{
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue)NativeBridge.ValueOf(spValue));
		}

		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue> collection, StandardLayouts.IsoGroupValueRecord* spValue)
		{
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue)NativeBridge.ValueOf(spValue));
		}

		private bool m_IsDisposed;

		private ICommand m_AssignValueCommand;

		[DisplayName("AssignValueCommand")]
		[Browsable(false)]
		public ICommand AssignValueCommand => m_AssignValueCommand;

		private void DestroyAssignValueCommandProperty()
		{
			// This follows the same pattern as the other destroy methods: the field is cleared,
			// the change is raised, and then the old command is disposed if it is disposable.
			m_InPropertyDestroyer = true;
			ICommand assignValueCommand = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");
			if (assignValueCommand is IDisposable disposable)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>Current value.</summary>
		public override global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue Value { get; set; }

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse matches case-sensitively and throws ArgumentException on a name that is
			// not a member. A numeric string such as "3" is accepted even if it matches no
			// declared member.
			Value = (global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue)Enum.Parse(global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel.ISOGroupValue.Undefined.GetType(), value);
			GC.KeepAlive(this);
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The flag only records that disposal took place; the base class still runs on
					// every call.
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// view model for material modal dialog.
	/// </summary>
	public class MaterialModalViewModel : ManagedUI.Interop.MaterialModalViewModelBase
	{
		public unsafe MaterialModalViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* model)
			: base(model, null)
		{
			m_MaterialName = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MaterialName"));
			m_MaterialDescription = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MaterialDescription"));
			m_Density = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Density"));
			m_Hardness = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Hardness"));
			m_UnitOfHardness = new EditableHardnessUnitViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit>(model, "UnitOfHardness"));
			m_ValueOfISOGroup = new EditableISOGroupValueViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue>(model, "ValueOfISOGroup"));
			RegisterPropertyDestroyer(DestroyMaterialNameProperty);
			RegisterPropertyDestroyer(DestroyMaterialDescriptionProperty);
			RegisterPropertyDestroyer(DestroyDensityProperty);
			RegisterPropertyDestroyer(DestroyHardnessProperty);
			RegisterPropertyDestroyer(DestroyUnitOfHardnessProperty);
			RegisterPropertyDestroyer(DestroyValueOfISOGroupProperty);
			HardnessUnits = (HardnessUnit[])Enum.GetValues(typeof(HardnessUnit));
			ISOGroupValues = (ISOGroupValue[])Enum.GetValues(typeof(ISOGroupValue));
		}

		public EditableStringViewModel MaterialName => m_MaterialName;

		public EditableStringViewModel MaterialDescription => m_MaterialDescription;

		public EditableDoubleViewModel Density => m_Density;

		public EditableDoubleViewModel Hardness => m_Hardness;

		public EditableHardnessUnitViewModel UnitOfHardness => m_UnitOfHardness;

		public EditableISOGroupValueViewModel ValueOfISOGroup => m_ValueOfISOGroup;

		private bool m_IsDisposed;

		private EditableStringViewModel m_MaterialName;

		private EditableStringViewModel m_MaterialDescription;

		private EditableDoubleViewModel m_Density;

		private EditableDoubleViewModel m_Hardness;

		private EditableHardnessUnitViewModel m_UnitOfHardness;

		private EditableISOGroupValueViewModel m_ValueOfISOGroup;

		private IEnumerable<HardnessUnit> m_HardnessUnits;

		private IEnumerable<ISOGroupValue> m_ISOGroupValues;

		private void DestroyMaterialNameProperty()
		{
			m_InPropertyDestroyer = true;
			// The old child view model is captured first, so the property already reads null when
			// PropertyChanged fires, and it is disposed only afterward.
			EditableStringViewModel materialName = m_MaterialName;
			m_MaterialName = null;
			RaisePropertyChanged("MaterialName");
			if (materialName != null)
			{
				((IDisposable)materialName).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyMaterialDescriptionProperty()
		{
			m_InPropertyDestroyer = true;
			EditableStringViewModel materialDescription = m_MaterialDescription;
			m_MaterialDescription = null;
			RaisePropertyChanged("MaterialDescription");
			if (materialDescription != null)
			{
				((IDisposable)materialDescription).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyDensityProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel density = m_Density;
			m_Density = null;
			RaisePropertyChanged("Density");
			if (density != null)
			{
				((IDisposable)density).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyHardnessProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel hardness = m_Hardness;
			m_Hardness = null;
			RaisePropertyChanged("Hardness");
			if (hardness != null)
			{
				((IDisposable)hardness).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyUnitOfHardnessProperty()
		{
			m_InPropertyDestroyer = true;
			EditableHardnessUnitViewModel unitOfHardness = m_UnitOfHardness;
			m_UnitOfHardness = null;
			RaisePropertyChanged("UnitOfHardness");
			if (unitOfHardness != null)
			{
				((IDisposable)unitOfHardness).Dispose();
			}
			GC.KeepAlive(this);
		}

		private void DestroyValueOfISOGroupProperty()
		{
			m_InPropertyDestroyer = true;
			EditableISOGroupValueViewModel valueOfISOGroup = m_ValueOfISOGroup;
			m_ValueOfISOGroup = null;
			RaisePropertyChanged("ValueOfISOGroup");
			if (valueOfISOGroup != null)
			{
				((IDisposable)valueOfISOGroup).Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// available units of hardness.
		/// </summary>
		public IEnumerable<HardnessUnit> HardnessUnits
		{
			get
			{
				return m_HardnessUnits;
			}
			private set
			{
				// Change detection compares references, so assigning a different sequence with the
				// same contents still raises HardnessUnits.
				if (m_HardnessUnits != value)
				{
					m_HardnessUnits = value;
					RaisePropertyChanged("HardnessUnits");
				}
			}
		}

		/// <summary>
		/// available values of ISO group.
		/// </summary>
		public IEnumerable<ISOGroupValue> ISOGroupValues
		{
			get
			{
				return m_ISOGroupValues;
			}
			private set
			{
				// Change detection compares references, the same as in HardnessUnits.
				if (m_ISOGroupValues != value)
				{
					m_ISOGroupValues = value;
					RaisePropertyChanged("ISOGroupValues");
				}
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// view model for editable unit of hardness.
		/// </summary>
		public class EditableHardnessUnitViewModel : ManagedUI.Interop.HardnessValueEditor
		{
			public unsafe EditableHardnessUnitViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableHardnessUnit* model)
				: base(model)
			{
			}

			private bool m_IsDisposed;

			[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
			protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!m_IsDisposed)
						{
							m_IsDisposed = true;
						}
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// view model for editable value of ISO group.
		/// </summary>
		public class EditableISOGroupValueViewModel : ManagedUI.Interop.EditableEnumValueViewModel2
		{
			public unsafe EditableISOGroupValueViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal.IEditableISOGroupValue* model)
				: base(model)
			{
			}

			private bool m_IsDisposed;

			[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
			protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!m_IsDisposed)
						{
							m_IsDisposed = true;
						}
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// unit of hardness.
		/// </summary>
		public enum HardnessUnit
		{
			/// <summary>
			/// The numeric values are fixed explicitly, so reordering the members does not change
			/// stored or marshalled values.
			/// </summary>
			HB = 0,
			HRA = 1,
			HRB = 2,
			HRC = 3,
		}

		/// <summary>
		/// value of ISO group.
		/// </summary>
		public enum ISOGroupValue
		{
			/// <summary>
			/// Zero is the default for an unset value, and it is also the member
			/// EditableEnumValueViewModel2 uses to get the enum type for parsing.
			/// </summary>
			Undefined = 0,
			P = 1,
			M = 2,
			K = 3,
			N = 4,
			S = 5,
			H = 6,
		}
	}
}
namespace ManagedUI.Interop
{
	/// <summary>
	/// view model for base content of modal dialog.
	/// </summary>
	public abstract unsafe class TypedModalContentViewModelBase : ModalContentBaseViewModel, IDisposable
	{
		private bool m_IsDisposed;

		private global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel m_TypedContent;

		private void OnDisposingManagedResources()
		{
			if (!m_IsDisposed)
			{
				// The flag makes this cleanup run only once per instance, even if Dispose(true) is
				// called repeatedly.
				OnDisposingUnmanagedResources();
				m_IsDisposed = true;
			}
		}

		private void OnDisposingUnmanagedResources()
		{
		}

		/// <summary>
		/// content eused in this modal dialog.
		/// </summary>
		public override IViewModelBase Content => TypedContent;

		/// <summary>
		/// content eused in this modal dialog.
		/// </summary>
		public virtual global::JobSetup.ViewModels.MachineGroupSetup.MaterialModalViewModel TypedContent
		{
			get
			{
				return m_TypedContent;
			}
			set
			{
				m_TypedContent = value;
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDisposingManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path OnDisposingUnmanagedResources runs directly, without the
				// disposed check, and then the base runs in a finally block.
				try
				{
					OnDisposingUnmanagedResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// This class overrides TypedContent with its own field, so the base field m_TypedContent is
	/// not what Content returns here.
	/// </summary>
	public class MaterialModalContentViewModel : ManagedUI.Interop.TypedModalContentViewModelBase
	{
		public unsafe MaterialModalContentViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* model)
		{
			m_Content = new MaterialModalViewModel(model);
		}

		private MaterialModalViewModel m_Content;

		private void DisposeContent()
		{
			// Only this class disposes the owned MaterialModalViewModel; the base classes only
			// clear their own state.
			MaterialModalViewModel content = m_Content;
			if (content != null)
			{
				((IDisposable)content).Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// content eused in this modal dialog.
		/// </summary>
		public override MaterialModalViewModel TypedContent => m_Content;

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeContent();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
/// <summary>
/// native object model references.
/// </summary>
public sealed unsafe partial class NativeMaterialReferenceHandle : global::System.IDisposable
{
	private global::StandardLayouts.NativeReferencePointer* pPtr;

	/// <summary>
	/// it returns raw native object. direct modification might break the model consistency.
	/// please use this method convinient code.
	/// </summary>
	/// <returns>
	/// raw object model.
	/// </returns>
	public global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* GetNativePointer()
	{
		// The native reference record holds the interface pointer as its first 64-bit word. The
		// returned pointer is only valid while this handle has not been reset or disposed.
		global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* result = (global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference*)(*(long*)pPtr);
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// it returns raw native object. direct modification might break the model consistency.
	/// please use this method convinient code.
	/// </summary>
	/// <returns>
	/// raw object model.
	/// </returns>
	[global::System.Runtime.CompilerServices.SpecialName]
	public global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* op_MemberSelection()
	{
		global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* result = (global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference*)(*(long*)pPtr);
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// reset smart pointer.
	/// reference count of the object instance could be decremented, and managed object
	/// could be released when there is no reference to this object.
	/// </summary>
	public void reset()
	{
		// Releases the held reference; GetNativePointer must not be called after this.
		global::Module1.ResetNativeMaterialReferenceHandle(pPtr);
		GC.KeepAlive(this);
	}

	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	/// <summary>
	/// release unmanaged memory.
	/// </summary>
	public void Dispose()
	{
		// Since a disposing pass has released the native memory, the finalizer is suppressed so it
		// cannot release that memory a second time.
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
/// <summary>
/// native listener.
/// </summary>
public sealed unsafe partial class ModelObserverHandle2 : global::System.IDisposable
{
	private global::StandardLayouts.ModelObserverHandle2Record* pPtr;

	/// <summary>
	/// reset smart pointer.
	/// reference count of the object instance could be decremented, and managed object
	/// could be released when there is no reference to this object.
	/// </summary>
	public void reset()
	{
		global::Module1.ResetModelObserverHandle2(pPtr);
		GC.KeepAlive(this);
	}

	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	/// <summary>
	/// release unmanaged memory.
	/// </summary>
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
namespace ManagedUI.Interop
{
	/// <summary>
	/// interface for Standard IViewModelBase
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class ObservableViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// identifier for ErrorVerificationResult.
		/// </summary>
		public static string IsInvalidPropertyName;

		/// <summary>
		/// identifier for ErrorVerificationResult.
		/// </summary>
		public static string ErrorSeverity;

		/// <summary>
		/// identifier for ErrorVerificationResult.
		/// </summary>
		public static string WarningSeverity;

		/// <summary>
		/// identifier for ErrorVerificationResult.
		/// </summary>
		public static string InformationSeverity;

		private PropertyChangedEventHandler m_PropertyChanged;

		private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

		protected readonly global::NativeMaterialReferenceHandle m_spNativeModel;

		protected unsafe global::IObservableModelProxy* m_pModelProxy;

		protected bool m_InPropertyDestroyer;

		private readonly global::ModelObserverHandle2 m_spModelObserver;

		private bool m_IsDisposed;

		private Action m_PropertyDestroyer;

		/// <summary>
		/// event handler for property changed event.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a delegate while it is being combined.
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// raises PropertyChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The delegate is copied to a local first, so an unsubscribe on another thread between
			// the null check and Invoke cannot cause a null call.
			PropertyChangedEventHandler propertyChanged = m_PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged.Invoke(sender, e);
			}
		}

		/// <summary>
		/// raises PropertyChanged event.
		/// </summary>
		/// <param name="propertyName"></param>
		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// returns whether it has errors or not.
		/// </summary>
		public virtual bool HasErrors
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// event handler for error changed event.
		/// </summary>
		public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// raises ErrorsChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[global::System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
		{
			// The handler is read once into a local for the same reason as in
			// raise_PropertyChanged.
			EventHandler<DataErrorsChangedEventArgs> errorsChanged = m_ErrorsChanged;
			if (errorsChanged != null)
			{
				errorsChanged.Invoke(sender, e);
			}
		}

		public bool IsInvalid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// model object which is observed.
		/// </summary>
		[Browsable(false)]
		public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* RawNativeModel
		{
			get
			{
				// The returned pointer is valid only while m_spNativeModel has not been disposed,
				// and Dispose(true) disposes it.
				global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference* result = m_spNativeModel.GetNativePointer();
				GC.KeepAlive(this);
				return result;
			}
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Teardown order: the object's own cleanup runs first, then the observer is disposed,
			// and then the native model. This way the observer is detached before the model it
			// listens to is released.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					try
					{
						((IDisposable)m_spModelObserver).Dispose();
					}
					finally
					{
						((IDisposable)m_spNativeModel).Dispose();
					}
				}
			}
		}

		/// <summary>
		/// This is the only public entry point; derived classes extend the protected Dispose(bool)
		/// and always chain to the base.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// raises ErrorsChanged event.
		/// </summary>
		/// <param name="propertyName"></param>
		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
		}
	}
}
namespace JobSetup.ViewModels
{
	public class MaterialReferenceViewModel : ManagedUI.Interop.ObservableViewModelBase
	{
		public unsafe MaterialReferenceViewModel(global::IObservableModelProxy* proxy)
			: base(NativeBridge.ModelOf<global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReference>(proxy), proxy)
		{
		}

		private bool m_IsDisposed;

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!m_IsDisposed)
					{
						m_IsDisposed = true;
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
/// <summary>
/// native object model references.
/// </summary>
public sealed unsafe partial class NativeMaterialListHandle : global::System.IDisposable
{
	private global::StandardLayouts.NativeListPointer* pPtr;

	/// <summary>
	/// it returns raw native object. direct modification might break the model consistency.
	/// please use this method convinient code.
	/// </summary>
	/// <returns>
	/// raw object model.
	/// </returns>
	public global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* GetListNativePointer()
	{
		// The layout assumption matches NativeMaterialReferenceHandle: the list pointer is the
		// first 64-bit word of the record.
		global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* result = (global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal*)(*(long*)pPtr);
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// it returns raw native object. direct modification might break the model consistency.
	/// please use this method convinient code.
	/// </summary>
	/// <returns>
	/// raw object model.
	/// </returns>
	[global::System.Runtime.CompilerServices.SpecialName]
	public global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* op_MemberSelection()
	{
		global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* result = (global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal*)(*(long*)pPtr);
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// reset smart pointer.
	/// reference count of the object instance could be decremented, and managed object
	/// could be released when there is no reference to this object.
	/// </summary>
	public void reset()
	{
		// After reset, GetListNativePointer and op_MemberSelection return whatever the record now
		// holds, so callers should not keep earlier pointers.
		global::Module1.ResetNativeMaterialListHandle(pPtr);
		GC.KeepAlive(this);
	}

	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	/// <summary>
	/// release unmanaged memory.
	/// </summary>
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
/// <summary>
/// native listener.
/// </summary>
public sealed unsafe partial class ListObserverHandle : global::System.IDisposable
{
	private global::StandardLayouts.ListObserverHandleRecord* pPtr;

	/// <summary>
	/// reset smart pointer.
	/// reference count of the object instance could be decremented, and managed object
	/// could be released when there is no reference to this object.
	/// </summary>
	public void reset()
	{
		// Resets the listener reference; the wrapper still has to be disposed to release its own
		// native record.
		global::Module1.ResetListObserverHandle(pPtr);
		GC.KeepAlive(this);
	}

	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	/// <summary>
	/// release unmanaged memory.
	/// </summary>
	public void Dispose()
	{
		// Dispose is public and can be called more than once; whether repeat calls are harmless
		// depends on DestroyNative.
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
