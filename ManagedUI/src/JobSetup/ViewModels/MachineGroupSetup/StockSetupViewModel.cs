/*
 * Wraps a native stock-setup model so a UI can bind to it. The constructor fetches each editable
 * value, anchor, axis and option from the native model by name through NativeBridge, and fetches
 * the host commands the same way. It then registers one destroyer per property with the base
 * class. Each destroyer clears its field and raises PropertyChanged before it disposes the old
 * object. The stock reference collection is observed, and StockSource is recomputed from its first
 * item, or set to Undefined, on every change. Nested classes give each native editable type a
 * typed wrapper, and nested enums list the numeric choices for arrow values, cylinder axis and
 * anchors.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using ManagedUI.Interop;
using MCCoreBase.ViewModels.Planes;

namespace JobSetup.ViewModels.MachineGroupSetup
{
	/// <summary>
	/// Holds one child view model per native property and one ICommand per host command. The public
	/// getters return the fields directly, so a binding reads null once the matching destroyer has
	/// run.
	/// </summary>
	public class StockSetupViewModel: NativeModelViewModel
	{
		/// <summary>
		/// The order matters. The stock references are assigned first, then the CollectionChanged
		/// handler is attached, and then the handler is run once by hand, so StockSource is correct
		/// before any change event arrives. The remaining children and commands are looked up by
		/// strings equal to the property names that expose them.
		/// </summary>
		public unsafe StockSetupViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* model)
			: base(model, null)
		{
			// AssignStockReferences writes the field through ref, so m_StockReferences is set
			// before the next line subscribes to it.
			AssignStockReferences(ref m_StockReferences, NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IStockReferenceCollection>(model, "StockReferences"));
			((global::System.Collections.Specialized.INotifyCollectionChanged)m_StockReferences).CollectionChanged += OnStockReferencesCollectionChanged;
			// The handler uses neither sender nor the event args, so passing null args just runs
			// the same StockSource computation over the initial contents.
			OnStockReferencesCollectionChanged(m_StockReferences, null);
			// Each EditableDoubleViewModel wraps the native child found under the given name.
			// OriginX, OriginY and OriginZ are three separate values, not one point object.
			m_OriginX = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OriginX"));
			m_OriginY = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OriginY"));
			m_OriginZ = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OriginZ"));
			// The anchor and axis wrappers are the nested classes defined below. Each receives the
			// typed native interface pointer that its base class constructor expects.
			m_RectangularStockAnchor = new EditableRectangularStockAnchorTypeViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType>(model, "RectangularStockAnchor"));
			m_CylindricalStockAnchor = new EditableCylindricalStockAnchorTypeViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType>(model, "CylindricalStockAnchor"));
			m_CylindricalAxis = new EditableCylinderAxisViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylinderAxis>(model, "CylindricalAxis"));
			m_RectangularLength = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "RectangularLength"));
			m_RectangularWidth = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "RectangularWidth"));
			m_RectangularHeight = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "RectangularHeight"));
			m_CylindricalRadius = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "CylindricalRadius"));
			m_CylindricalHeight = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "CylindricalHeight"));
			m_ArrowValues = new EditableArrowValueTypeViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType>(model, "ArrowValues"));
			m_BothDirections = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "BothDirections"));
			// Unlike its neighbours, PlaneReferences is not bound to a native child. It is created
			// empty here, and nothing in this class adds to it.
			m_PlaneReferences = new PlaneReferenceViewModelCollection();
			m_Distance = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Distance"));
			m_Tolerance = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Tolerance"));
			m_ShowWireframeEntities = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowWireframeEntities"));
			m_ShowStockPlane = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowStockPlane"));
			m_EngineeringInformation = new EngineeringInformationViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "EngineeringInformation"));
			m_StockColor = new EditableColorViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "StockColor"));
			// The host returns each command under the same name as the property that exposes it.
			// The result is stored as an ICommand and handed to bindings unchanged.
			m_SetAsActiveStockCommand = NativeBridge.HostCommand(model, "SetAsActiveStockCommand");
			m_AddRectangularCommand = NativeBridge.HostCommand(model, "AddRectangularCommand");
			m_AddCylindricalCommand = NativeBridge.HostCommand(model, "AddCylindricalCommand");
			m_AddFromTwoCornersCommand = NativeBridge.HostCommand(model, "AddFromTwoCornersCommand");
			m_AddFromBoundingBoxCommand = NativeBridge.HostCommand(model, "AddFromBoundingBoxCommand");
			m_AddFromFileCommand = NativeBridge.HostCommand(model, "AddFromFileCommand");
			m_AddFromSelectionCommand = NativeBridge.HostCommand(model, "AddFromSelectionCommand");
			m_EditSelectionCommand = NativeBridge.HostCommand(model, "EditSelectionCommand");
			m_SelectStockGraphicsCoordinateCommand = NativeBridge.HostCommand(model, "SelectStockGraphicsCoordinateCommand");
			m_CreateNewPlaneCommand = NativeBridge.HostCommand(model, "CreateNewPlaneCommand");
			m_RemoveAllCommand = NativeBridge.HostCommand(model, "RemoveAllCommand");
			m_RemoveCommand = NativeBridge.HostCommand(model, "RemoveCommand");
			m_SelectStockColorCommand = NativeBridge.HostCommand(model, "SelectStockColorCommand");
			// Registers one destroyer per exposed property, in the same order the fields were
			// filled. Each destroyer nulls its field, notifies listeners, and then disposes the
			// old value.
			RegisterPropertyDestroyer(DestroyStockReferencesProperty);
			RegisterPropertyDestroyer(DestroyOriginXProperty);
			RegisterPropertyDestroyer(DestroyOriginYProperty);
			RegisterPropertyDestroyer(DestroyOriginZProperty);
			RegisterPropertyDestroyer(DestroyRectangularStockAnchorProperty);
			RegisterPropertyDestroyer(DestroyCylindricalStockAnchorProperty);
			RegisterPropertyDestroyer(DestroyCylindricalAxisProperty);
			RegisterPropertyDestroyer(DestroyRectangularLengthProperty);
			RegisterPropertyDestroyer(DestroyRectangularWidthProperty);
			RegisterPropertyDestroyer(DestroyRectangularHeightProperty);
			RegisterPropertyDestroyer(DestroyCylindricalRadiusProperty);
			RegisterPropertyDestroyer(DestroyCylindricalHeightProperty);
			RegisterPropertyDestroyer(DestroyArrowValuesProperty);
			RegisterPropertyDestroyer(DestroyBothDirectionsProperty);
			RegisterPropertyDestroyer(DestroyPlaneReferencesProperty);
			RegisterPropertyDestroyer(DestroyDistanceProperty);
			RegisterPropertyDestroyer(DestroyToleranceProperty);
			RegisterPropertyDestroyer(DestroyShowWireframeEntitiesProperty);
			RegisterPropertyDestroyer(DestroyShowStockPlaneProperty);
			RegisterPropertyDestroyer(DestroyEngineeringInformationProperty);
			RegisterPropertyDestroyer(DestroyStockColorProperty);
			RegisterPropertyDestroyer(DestroySetAsActiveStockCommandProperty);
			RegisterPropertyDestroyer(DestroyAddRectangularCommandProperty);
			RegisterPropertyDestroyer(DestroyAddCylindricalCommandProperty);
			RegisterPropertyDestroyer(DestroyAddFromTwoCornersCommandProperty);
			RegisterPropertyDestroyer(DestroyAddFromBoundingBoxCommandProperty);
			RegisterPropertyDestroyer(DestroyAddFromFileCommandProperty);
			RegisterPropertyDestroyer(DestroyAddFromSelectionCommandProperty);
			RegisterPropertyDestroyer(DestroyEditSelectionCommandProperty);
			RegisterPropertyDestroyer(DestroySelectStockGraphicsCoordinateCommandProperty);
			RegisterPropertyDestroyer(DestroyCreateNewPlaneCommandProperty);
			RegisterPropertyDestroyer(DestroyRemoveAllCommandProperty);
			RegisterPropertyDestroyer(DestroyRemoveCommandProperty);
			RegisterPropertyDestroyer(DestroySelectStockColorCommandProperty);
		}

		/// <summary>
		/// Like every getter here, this returns the live field, so it returns null after
		/// DestroyOriginXProperty has run.
		/// </summary>
		public EditableDoubleViewModel OriginX => m_OriginX;

		public EditableDoubleViewModel OriginY => m_OriginY;

		public EditableDoubleViewModel OriginZ => m_OriginZ;

		public EditableRectangularStockAnchorTypeViewModel RectangularStockAnchor => m_RectangularStockAnchor;

		public EditableCylindricalStockAnchorTypeViewModel CylindricalStockAnchor => m_CylindricalStockAnchor;

		public EditableCylinderAxisViewModel CylindricalAxis => m_CylindricalAxis;

		public EditableDoubleViewModel RectangularLength => m_RectangularLength;

		public EditableDoubleViewModel RectangularWidth => m_RectangularWidth;

		public EditableDoubleViewModel RectangularHeight => m_RectangularHeight;

		public EditableDoubleViewModel CylindricalRadius => m_CylindricalRadius;

		public EditableDoubleViewModel CylindricalHeight => m_CylindricalHeight;

		public EditableArrowValueTypeViewModel ArrowValues => m_ArrowValues;

		public EditableBoolViewModel BothDirections => m_BothDirections;

		public EditableDoubleViewModel Distance => m_Distance;

		public EditableDoubleViewModel Tolerance => m_Tolerance;

		public EditableBoolViewModel ShowWireframeEntities => m_ShowWireframeEntities;

		public EditableBoolViewModel ShowStockPlane => m_ShowStockPlane;

		public EngineeringInformationViewModel EngineeringInformation => m_EngineeringInformation;

		public EditableColorViewModel StockColor => m_StockColor;

		/// <summary>
		/// Set by ReleaseManaged or Dispose(true). The getters and commands do not check it, so
		/// they keep returning whatever the fields hold.
		/// </summary>
		bool m_IsDisposed;

		StockReferenceCollection m_StockReferences;
		EditableDoubleViewModel m_OriginX;
		EditableDoubleViewModel m_OriginY;
		EditableDoubleViewModel m_OriginZ;
		EditableRectangularStockAnchorTypeViewModel m_RectangularStockAnchor;
		EditableCylindricalStockAnchorTypeViewModel m_CylindricalStockAnchor;
		EditableCylinderAxisViewModel m_CylindricalAxis;
		EditableDoubleViewModel m_RectangularLength;
		EditableDoubleViewModel m_RectangularWidth;
		EditableDoubleViewModel m_RectangularHeight;
		EditableDoubleViewModel m_CylindricalRadius;
		EditableDoubleViewModel m_CylindricalHeight;
		EditableArrowValueTypeViewModel m_ArrowValues;
		EditableBoolViewModel m_BothDirections;
		PlaneReferenceViewModelCollection m_PlaneReferences;
		EditableDoubleViewModel m_Distance;
		EditableDoubleViewModel m_Tolerance;
		EditableBoolViewModel m_ShowWireframeEntities;
		EditableBoolViewModel m_ShowStockPlane;
		EngineeringInformationViewModel m_EngineeringInformation;
		EditableColorViewModel m_StockColor;
		/// <summary>
		/// Cached copy of the first stock reference's DefineStockBy value.
		/// OnStockReferencesCollectionChanged keeps it current through the private StockSource
		/// setter.
		/// </summary>
		StockReferenceViewModel.Source m_StockSource;
		ICommand m_SetAsActiveStockCommand;
		ICommand m_AddRectangularCommand;
		ICommand m_AddCylindricalCommand;
		ICommand m_AddFromTwoCornersCommand;
		ICommand m_AddFromBoundingBoxCommand;
		ICommand m_AddFromFileCommand;
		ICommand m_AddFromSelectionCommand;
		ICommand m_EditSelectionCommand;
		ICommand m_SelectStockGraphicsCoordinateCommand;
		ICommand m_CreateNewPlaneCommand;
		ICommand m_RemoveAllCommand;
		ICommand m_RemoveCommand;
		ICommand m_SelectStockColorCommand;

		/// <summary>
		/// Sets m_IsDisposed the first time. A later call finds it already set and leaves it
		/// unchanged.
		/// </summary>
		void ReleaseManaged()
		{
			if (!(m_IsDisposed))
			{
				m_IsDisposed = true;
			}
			return;
		}

		/// <summary>
		/// Has nothing to release at this level.
		/// </summary>
		void ReleaseUnmanaged()
		{
			return;
		}

		/// <summary>
		/// Exposes the wrapped collection itself. OnStockReferencesCollectionChanged reads Count
		/// and the first item through this getter.
		/// </summary>
		public StockReferenceCollection StockReferences
		{
			get
			{
				return m_StockReferences;
			}
		}

		/// <summary>
		/// Every destroyer below follows the same order: set m_InPropertyDestroyer, detach the
		/// field, raise PropertyChanged, then dispose. Because the field is nulled before
		/// notifying, a listener that re-reads the property gets null rather than the object about
		/// to be disposed.
		/// </summary>
		void DestroyStockReferencesProperty()
		{
			// m_InPropertyDestroyer is declared outside this class. Every destroyer sets it to
			// true, and none of them here clears it.
			m_InPropertyDestroyer = true;
			StockReferenceCollection previous;
			previous = m_StockReferences;
			m_StockReferences = null;
			// The string must equal the property name exactly, or bindings to StockReferences are
			// not refreshed.
			this.RaisePropertyChanged("StockReferences");
			if (previous != null)
			{
				previous.Dispose();
			}
			// Keeps this view model reachable until the method has finished with its fields.
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// On a second call the field is already null, so nothing is disposed, but PropertyChanged
		/// is still raised for OriginX.
		/// </summary>
		void DestroyOriginXProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_OriginX;
			m_OriginX = null;
			this.RaisePropertyChanged("OriginX");
			// `is null` compares the reference directly, while the `!= null` form in some other
			// destroyers can call a user-defined operator if the type declares one. Both forms
			// skip disposal when the field held nothing.
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyOriginYProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_OriginY;
			m_OriginY = null;
			this.RaisePropertyChanged("OriginY");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyOriginZProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_OriginZ;
			m_OriginZ = null;
			this.RaisePropertyChanged("OriginZ");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Here Dispose reaches the nested anchor class's override, which sets its own flag and
		/// then calls its base Dispose(true).
		/// </summary>
		void DestroyRectangularStockAnchorProperty()
		{
			m_InPropertyDestroyer = true;
			EditableRectangularStockAnchorTypeViewModel previous;
			previous = m_RectangularStockAnchor;
			m_RectangularStockAnchor = null;
			this.RaisePropertyChanged("RectangularStockAnchor");
			if (previous != null)
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyCylindricalStockAnchorProperty()
		{
			m_InPropertyDestroyer = true;
			EditableCylindricalStockAnchorTypeViewModel previous;
			previous = m_CylindricalStockAnchor;
			m_CylindricalStockAnchor = null;
			this.RaisePropertyChanged("CylindricalStockAnchor");
			if (previous != null)
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyCylindricalAxisProperty()
		{
			m_InPropertyDestroyer = true;
			EditableCylinderAxisViewModel previous;
			previous = m_CylindricalAxis;
			m_CylindricalAxis = null;
			this.RaisePropertyChanged("CylindricalAxis");
			if (previous != null)
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyRectangularLengthProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_RectangularLength;
			m_RectangularLength = null;
			this.RaisePropertyChanged("RectangularLength");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyRectangularWidthProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_RectangularWidth;
			m_RectangularWidth = null;
			this.RaisePropertyChanged("RectangularWidth");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyRectangularHeightProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_RectangularHeight;
			m_RectangularHeight = null;
			this.RaisePropertyChanged("RectangularHeight");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyCylindricalRadiusProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_CylindricalRadius;
			m_CylindricalRadius = null;
			this.RaisePropertyChanged("CylindricalRadius");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyCylindricalHeightProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_CylindricalHeight;
			m_CylindricalHeight = null;
			this.RaisePropertyChanged("CylindricalHeight");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Disposing here runs EditableArrowValueTypeViewModel.Dispose(true), defined further down
		/// in this class.
		/// </summary>
		void DestroyArrowValuesProperty()
		{
			m_InPropertyDestroyer = true;
			EditableArrowValueTypeViewModel previous;
			previous = m_ArrowValues;
			m_ArrowValues = null;
			this.RaisePropertyChanged("ArrowValues");
			if (previous != null)
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyBothDirectionsProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel previous;
			previous = m_BothDirections;
			m_BothDirections = null;
			this.RaisePropertyChanged("BothDirections");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Returns the collection created in the constructor, which is never filled from the native
		/// model.
		/// </summary>
		public PlaneReferenceViewModelCollection PlaneReferences
		{
			get
			{
				return m_PlaneReferences;
			}
		}

		/// <summary>
		/// The plane collection is disposed like the child view models, and PlaneReferences returns
		/// null afterwards.
		/// </summary>
		void DestroyPlaneReferencesProperty()
		{
			m_InPropertyDestroyer = true;
			PlaneReferenceViewModelCollection previous;
			previous = m_PlaneReferences;
			m_PlaneReferences = null;
			this.RaisePropertyChanged("PlaneReferences");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyDistanceProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_Distance;
			m_Distance = null;
			this.RaisePropertyChanged("Distance");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyToleranceProperty()
		{
			m_InPropertyDestroyer = true;
			EditableDoubleViewModel previous;
			previous = m_Tolerance;
			m_Tolerance = null;
			this.RaisePropertyChanged("Tolerance");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyShowWireframeEntitiesProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel previous;
			previous = m_ShowWireframeEntities;
			m_ShowWireframeEntities = null;
			this.RaisePropertyChanged("ShowWireframeEntities");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyShowStockPlaneProperty()
		{
			m_InPropertyDestroyer = true;
			EditableBoolViewModel previous;
			previous = m_ShowStockPlane;
			m_ShowStockPlane = null;
			this.RaisePropertyChanged("ShowStockPlane");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Uses `!= null` rather than `is null`; for a field that is already null the result is the
		/// same.
		/// </summary>
		void DestroyEngineeringInformationProperty()
		{
			m_InPropertyDestroyer = true;
			EngineeringInformationViewModel previous;
			previous = m_EngineeringInformation;
			m_EngineeringInformation = null;
			this.RaisePropertyChanged("EngineeringInformation");
			if (previous != null)
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		void DestroyStockColorProperty()
		{
			m_InPropertyDestroyer = true;
			EditableColorViewModel previous;
			previous = m_StockColor;
			m_StockColor = null;
			this.RaisePropertyChanged("StockColor");
			if (!(previous is null))
			{
				previous.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Read-only to callers. Only OnStockReferencesCollectionChanged assigns it, through the
		/// private setter.
		/// </summary>
		public StockReferenceViewModel.Source StockSource
		{
			get
			{
				return m_StockSource;
			}

			private set
			{
				// Raises PropertyChanged only when the value actually changes. For example, going
				// from Undefined to the first item's source raises once. Adding a second reference
				// while the first stays the same writes an equal value and raises nothing.
				if (m_StockSource != value)
				{
					m_StockSource = value;
					this.RaisePropertyChanged("StockSource");
				}
				return;
			}
		}

		/// <summary>
		/// DisplayName repeats the property name, which gives the command a label for anything that
		/// reads component-model attributes.
		/// </summary>
		[DisplayName("SetAsActiveStockCommand")]
		public ICommand SetAsActiveStockCommand
		{
			get
			{
				return m_SetAsActiveStockCommand;
			}
		}

		/// <summary>
		/// Commands are typed only as ICommand, so disposal happens only if the host object also
		/// implements IDisposable. Otherwise the reference is simply dropped.
		/// </summary>
		void DestroySetAsActiveStockCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_SetAsActiveStockCommand;
			m_SetAsActiveStockCommand = null;
			this.RaisePropertyChanged("SetAsActiveStockCommand");
			// `as` yields null for a command that is not IDisposable, so such a command is skipped
			// rather than causing an exception.
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("AddRectangularCommand")]
		public ICommand AddRectangularCommand
		{
			get
			{
				return m_AddRectangularCommand;
			}
		}

		void DestroyAddRectangularCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddRectangularCommand;
			m_AddRectangularCommand = null;
			this.RaisePropertyChanged("AddRectangularCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("AddCylindricalCommand")]
		public ICommand AddCylindricalCommand
		{
			get
			{
				return m_AddCylindricalCommand;
			}
		}

		void DestroyAddCylindricalCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddCylindricalCommand;
			m_AddCylindricalCommand = null;
			this.RaisePropertyChanged("AddCylindricalCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Like the other command properties, this is a plain getter over the field set once in the
		/// constructor. It returns null after its destroyer runs.
		/// </summary>
		[DisplayName("AddFromTwoCornersCommand")]
		public ICommand AddFromTwoCornersCommand
		{
			get
			{
				return m_AddFromTwoCornersCommand;
			}
		}

		void DestroyAddFromTwoCornersCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddFromTwoCornersCommand;
			m_AddFromTwoCornersCommand = null;
			this.RaisePropertyChanged("AddFromTwoCornersCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("AddFromBoundingBoxCommand")]
		public ICommand AddFromBoundingBoxCommand
		{
			get
			{
				return m_AddFromBoundingBoxCommand;
			}
		}

		void DestroyAddFromBoundingBoxCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddFromBoundingBoxCommand;
			m_AddFromBoundingBoxCommand = null;
			this.RaisePropertyChanged("AddFromBoundingBoxCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("AddFromFileCommand")]
		public ICommand AddFromFileCommand
		{
			get
			{
				return m_AddFromFileCommand;
			}
		}

		void DestroyAddFromFileCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddFromFileCommand;
			m_AddFromFileCommand = null;
			this.RaisePropertyChanged("AddFromFileCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("AddFromSelectionCommand")]
		public ICommand AddFromSelectionCommand
		{
			get
			{
				return m_AddFromSelectionCommand;
			}
		}

		void DestroyAddFromSelectionCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_AddFromSelectionCommand;
			m_AddFromSelectionCommand = null;
			this.RaisePropertyChanged("AddFromSelectionCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("EditSelectionCommand")]
		public ICommand EditSelectionCommand
		{
			get
			{
				return m_EditSelectionCommand;
			}
		}

		void DestroyEditSelectionCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_EditSelectionCommand;
			m_EditSelectionCommand = null;
			this.RaisePropertyChanged("EditSelectionCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Exposed as returned by the host; nothing here wraps or checks its CanExecute.
		/// </summary>
		[DisplayName("SelectStockGraphicsCoordinateCommand")]
		public ICommand SelectStockGraphicsCoordinateCommand
		{
			get
			{
				return m_SelectStockGraphicsCoordinateCommand;
			}
		}

		void DestroySelectStockGraphicsCoordinateCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_SelectStockGraphicsCoordinateCommand;
			m_SelectStockGraphicsCoordinateCommand = null;
			this.RaisePropertyChanged("SelectStockGraphicsCoordinateCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("CreateNewPlaneCommand")]
		public ICommand CreateNewPlaneCommand
		{
			get
			{
				return m_CreateNewPlaneCommand;
			}
		}

		void DestroyCreateNewPlaneCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_CreateNewPlaneCommand;
			m_CreateNewPlaneCommand = null;
			this.RaisePropertyChanged("CreateNewPlaneCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("RemoveAllCommand")]
		public ICommand RemoveAllCommand
		{
			get
			{
				return m_RemoveAllCommand;
			}
		}

		/// <summary>
		/// Same shape as every other command destroyer; only the field and the notified name
		/// differ.
		/// </summary>
		void DestroyRemoveAllCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_RemoveAllCommand;
			m_RemoveAllCommand = null;
			this.RaisePropertyChanged("RemoveAllCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("RemoveCommand")]
		public ICommand RemoveCommand
		{
			get
			{
				return m_RemoveCommand;
			}
		}

		void DestroyRemoveCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_RemoveCommand;
			m_RemoveCommand = null;
			this.RaisePropertyChanged("RemoveCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		[DisplayName("SelectStockColorCommand")]
		public ICommand SelectStockColorCommand
		{
			get
			{
				return m_SelectStockColorCommand;
			}
		}

		void DestroySelectStockColorCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand previous;
			previous = m_SelectStockColorCommand;
			m_SelectStockColorCommand = null;
			// The name raised must match the property getter above, or a command binding keeps the
			// disposed command.
			this.RaisePropertyChanged("SelectStockColorCommand");
			var disposable = previous as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// Recomputes StockSource from scratch on every change instead of reading the event args.
		/// Example: with references [A] whose source is S1, StockSource is S1. Removing A leaves
		/// Count at 0, giving Undefined. Inserting B at index 0 ahead of A makes StockSource follow
		/// B.
		/// </summary>
		void OnStockReferencesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			StockReferenceViewModel.Source source;
			// Count <= 0 is the empty case. Otherwise only element 0 decides the source, and later
			// elements never affect it.
			if (this.StockReferences.Count <= 0)
			{
				source = StockReferenceViewModel.Source.Undefined;
			}
			else
			{
				source = this.StockReferences[0].DefineStockBy;
			}
			// Goes through the setter so listeners are notified only when the value differs.
			StockSource = source;
			GC.KeepAlive(this);
			return;
		}

		/// <summary>
		/// When disposing is true, the flag is set inside try and base.Dispose(true) runs in
		/// finally, so the base cleanup still runs if the body throws. On the finalizer path, when
		/// disposing is false, only base.Dispose(false) runs and managed state is left alone.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (!(m_IsDisposed))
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
			return;
		}

		/// <summary>
		/// Typed wrapper that passes the arrow-value native interface to AssignableValueViewModel
		/// and adds only a disposed flag.
		/// </summary>
		public class EditableArrowValueTypeViewModel: AssignableValueViewModel
		{
			public unsafe EditableArrowValueTypeViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType* model)
				: base(model)
			{
			}

			bool m_IsDisposed;

			void ReleaseManaged()
			{
				if (!(m_IsDisposed))
				{
					m_IsDisposed = true;
				}
				return;
			}

			void ReleaseUnmanaged()
			{
				return;
			}

			/// <summary>
			/// Same pattern as the outer Dispose: set its own flag first, with base cleanup
			/// guaranteed by finally.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!(m_IsDisposed))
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
				return;
			}
		}

		/// <summary>
		/// Passes the rectangular-anchor native interface to RectangularAnchorValue. It adds only
		/// the disposed flag and the Dispose override.
		/// </summary>
		public class EditableRectangularStockAnchorTypeViewModel: RectangularAnchorValue
		{
			public unsafe EditableRectangularStockAnchorTypeViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType* model)
				: base(model)
			{
			}

			bool m_IsDisposed;

			void ReleaseManaged()
			{
				if (!(m_IsDisposed))
				{
					m_IsDisposed = true;
				}
				return;
			}

			void ReleaseUnmanaged()
			{
				return;
			}

			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!(m_IsDisposed))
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
				return;
			}
		}

		/// <summary>
		/// Passes the cylindrical-anchor native interface to CylindricalAnchorValue, with the same
		/// disposal pattern as its siblings.
		/// </summary>
		public class EditableCylindricalStockAnchorTypeViewModel: CylindricalAnchorValue
		{
			public unsafe EditableCylindricalStockAnchorTypeViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType* model)
				: base(model)
			{
			}

			bool m_IsDisposed;

			void ReleaseManaged()
			{
				if (!(m_IsDisposed))
				{
					m_IsDisposed = true;
				}
				return;
			}

			void ReleaseUnmanaged()
			{
				return;
			}

			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!(m_IsDisposed))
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
				return;
			}
		}

		/// <summary>
		/// Passes the cylinder-axis native interface to AssignableValue. Unlike the arrow wrapper,
		/// its base is AssignableValue rather than AssignableValueViewModel.
		/// </summary>
		public class EditableCylinderAxisViewModel: AssignableValue
		{
			public unsafe EditableCylinderAxisViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylinderAxis* model)
				: base(model)
			{
			}

			bool m_IsDisposed;

			void ReleaseManaged()
			{
				if (!(m_IsDisposed))
				{
					m_IsDisposed = true;
				}
				return;
			}

			void ReleaseUnmanaged()
			{
				return;
			}

			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					try
					{
						if (!(m_IsDisposed))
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
				return;
			}
		}

		/// <summary>
		/// Incremental is 0 and Absolute is 1. Appending members keeps these values, but inserting
		/// one before Absolute would renumber it.
		/// </summary>
		public enum ArrowValueType: int
		{
			Incremental = 0,
			Absolute,
		}

		/// <summary>
		/// X, Y and Z take 0, 1 and 2 in declaration order.
		/// </summary>
		public enum CylinderAxis: int
		{
			X = 0,
			Y,
			Z,
		}

		/// <summary>
		/// The explicit numbers do not follow the declaration order: Top is 0, Bottom is 1 and
		/// Center is 2. A cast from int 2 therefore gives Center, not Bottom.
		/// </summary>
		public enum CylindricalStockAnchorType: int
		{
			Top = 0,
			Center = 2,
			Bottom = 1,
		}

		/// <summary>
		/// Numbered implicitly from TopCenter = 0: Center is 1, BottomCenter is 2, TopLeftFront is
		/// 3, and so on up to BottomRightFront at 10. Inserting a member shifts every later value.
		/// </summary>
		public enum RectangularStockAnchorType: int
		{
			TopCenter = 0,
			Center,
			BottomCenter,
			TopLeftFront,
			TopLeftBack,
			TopRightBack,
			TopRightFront,
			BottomLeftFront,
			BottomLeftBack,
			BottomRightBack,
			BottomRightFront,
		}
	}
}
