/*
 * EditableEnumValueViewModel turns native rotation axis records into
 * SafetyZoneViewModel.RotationAxis enum values for the collections its base class fills, and lets
 * a value be assigned by its enum name. SafetyZoneViewModel looks up named children of its native
 * model through NativeBridge and wraps each one in a child view model or a host command. It
 * registers a destroyer for each of them and fills RotationAxes from the enum. Each destroyer
 * clears its field, raises PropertyChanged for it and then disposes the old object. Each class in
 * the file keeps its own m_IsDisposed flag, and its Dispose sets that flag before passing control
 * to base.Dispose inside a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

using JobSetup.ViewModels.MachineGroupSetup;
using ManagedUI.Interop;

namespace ManagedUI.Interop
{
  /// <summary>
  /// Represents an editable rotation axis value, which can be assigned by its name.
  /// </summary>
  public partial class EditableEnumValueViewModel : EditableValueBase3
  {
    /// <summary>
    /// NativeBridge.ValueOf reads the native record, and the cast turns the result into a
    /// RotationAxis before it is stored, so the collection holds enum values rather than native
    /// records.
    /// </summary>
    protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis> collection, StandardLayouts.RotationAxisValueRecord* spValue)
    {
      collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis)NativeBridge.ValueOf(spValue));
    }

    /// <summary>
    /// ObservableCollection.Remove drops only the first equal item and returns false without change
    /// when no item matches, so a value listed twice needs two removals.
    /// </summary>
    protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis> collection, StandardLayouts.RotationAxisValueRecord* spValue)
    {
      collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.RotationAxis)NativeBridge.ValueOf(spValue));
    }

    #region EditableEnumValueViewModel Managed Wrapper Class

    /// <summary>
    /// This flag belongs to this class only; the base class keeps its own private flag, and each
    /// level in the chain tracks its own disposal.
    /// </summary>
    private bool m_IsDisposed;

    #endregion EditableEnumValueViewModel Managed Wrapper Class

    #region Members

    /// <summary>
    /// Read by AssignValueCommand and released by DestroyAssignValueCommandProperty.
    /// </summary>
    private ICommand m_AssignValueCommand;

    #endregion Members

    #region Methods

    /// <summary>
    /// Assigns the value, whose name is given.
    /// </summary>
    private void OnAssignValueCommand(string value)
    {
      // Enum.Parse is case-sensitive here, so "X" gives RotationAxis.X and "x" throws
      // ArgumentException, as does an unknown name, while null throws ArgumentNullException. A
      // numeric string such as "2" gives Y. A comma list is ORed, so "X, Y" gives 1|2 = 3, which
      // is Z. The assignment goes to the auto-property override below, not to the base m_Value
      // field.
      this.Value = (SafetyZoneViewModel.RotationAxis)Enum.Parse(typeof(SafetyZoneViewModel.RotationAxis), value);
    }

    /// <summary>
    /// Disposing of managed resources.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void OnDisposingManagedResources()
    {
      // Only sets the flag; this level has nothing else to release.
      if (!this.m_IsDisposed)
        this.m_IsDisposed = true;
    }

    /// <summary>
    /// Disposing unmanaged resources.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void OnDisposingUnmanagedResources()
    {

    }
    #endregion Methods

    #region Property Definitions

    /// <summary>
    /// Gets the command, which assigns a value by its name.
    /// </summary>
    [Browsable(false)]
    [DisplayName("AssignValueCommand")]
    public ICommand AssignValueCommand
    {
      get { return this.m_AssignValueCommand; }
    }

    /// <summary>
    /// Clears the field before raising PropertyChanged, so a listener that reads the property again
    /// gets null rather than an object about to be disposed.
    /// </summary>
    private void DestroyAssignValueCommandProperty()
    {
      this.m_InPropertyDestroyer = true;

      ICommand command = this.m_AssignValueCommand;
      this.m_AssignValueCommand = null;
      RaisePropertyChanged("AssignValueCommand");

      // The command is disposed only if it implements IDisposable; other commands are just
      // dropped.
      IDisposable disposable = command as IDisposable;
      if (disposable != null)
      {
        disposable.Dispose();
      }

      // Keeps this instance reachable until the destroyer has finished.
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets or sets the current value.
    /// </summary>
    public override SafetyZoneViewModel.RotationAxis Value { get; set; }

    #endregion Property Definitions

    /// <summary>
    /// Disposing wrapper class members.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      // The order of steps is this level's flag, then the empty unmanaged step, then the base.
      // Putting base.Dispose in finally makes EditableValueBase3 detach and reset its value group
      // observers even if an earlier step throws.
      if (disposing)
      {
        if (!this.m_IsDisposed)
        {
          this.OnDisposingManagedResources();
        }

        try
        {
          this.OnDisposingUnmanagedResources();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        // On the finalizer path nothing is released at this level and control goes straight to the
        // base.
        try
        {

        }
        finally
        {
          base.Dispose(disposing);
        }
      }
    }
  }
}

namespace JobSetup.ViewModels.MachineGroupSetup
{
  public class SafetyZoneViewModel : ZoneViewModelBase
  {
    /// <summary>
    /// Every child is looked up by its property name on the same native model. The child view
    /// models are built first, the destroyers are registered next, and RotationAxes is filled last,
    /// so that every field is set before RotationAxes raises its notification.
    /// </summary>
    public unsafe SafetyZoneViewModel(StandardLayouts.NativeTarget* model)
      : base(model)
    {
      m_EnableSafetyZone = new ManagedUI.Interop.EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "EnableSafetyZone"));
      m_Shape = new SafetyZoneViewModel.EditableShapeTypeViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType>(model, "Shape"));
      m_AxisOfRotation = new SafetyZoneViewModel.EditableRotationAxisViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis>(model, "AxisOfRotation"));
      m_AngleStep = new ManagedUI.Interop.EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "AngleStep"));
      m_FeedRate = new ManagedUI.Interop.EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "FeedRate"));
      m_OpenSafetyZoneCommand = NativeBridge.HostCommand(model, "OpenSafetyZoneCommand");
      // RegisterPropertyDestroyer leaves out a delegate that is already in the invocation list, so
      // running the constructor logic again cannot register the same destroyer twice.
      RegisterPropertyDestroyer(DestroyEnableSafetyZoneProperty);
      RegisterPropertyDestroyer(DestroyShapeProperty);
      RegisterPropertyDestroyer(DestroyAxisOfRotationProperty);
      RegisterPropertyDestroyer(DestroyAngleStepProperty);
      RegisterPropertyDestroyer(DestroyFeedRateProperty);
      RegisterPropertyDestroyer(DestroyOpenSafetyZoneCommandProperty);
      // Enum.GetValues orders members by their underlying value, giving FiveAxis, X, Y, Z. The
      // field starts out null, so the private setter stores the array and raises PropertyChanged.
      RotationAxes = (RotationAxis[])Enum.GetValues(typeof(RotationAxis));
    }

    public ManagedUI.Interop.EditableBoolViewModel EnableSafetyZone => m_EnableSafetyZone;

    public SafetyZoneViewModel.EditableShapeTypeViewModel Shape => m_Shape;

    public SafetyZoneViewModel.EditableRotationAxisViewModel AxisOfRotation => m_AxisOfRotation;

    public ManagedUI.Interop.EditableDoubleViewModel AngleStep => m_AngleStep;

    public ManagedUI.Interop.EditableDoubleViewModel FeedRate => m_FeedRate;

    private bool m_IsDisposed;

    #region Members
    private ManagedUI.Interop.EditableBoolViewModel m_EnableSafetyZone;
    private SafetyZoneViewModel.EditableShapeTypeViewModel m_Shape;
    private SafetyZoneViewModel.EditableRotationAxisViewModel m_AxisOfRotation;
    private ManagedUI.Interop.EditableDoubleViewModel m_AngleStep;
    private ManagedUI.Interop.EditableDoubleViewModel m_FeedRate;

    private IEnumerable<SafetyZoneViewModel.RotationAxis> m_RotationAxes;

    /// <summary>
    /// The implicit values are FiveAxis = 0, X = 1, Y = 2 and Z = 3.
    /// </summary>
    public enum RotationAxis
    {
      FiveAxis, X, Y, Z,
    }

    /// <summary>
    /// Undefined = 0 is the value a new or unset field of this type holds.
    /// </summary>
    public enum ShapeType
    {
      Undefined, Rectangular, Cylindrical, Spherical, Wrap,
    }

    /// <summary>
    /// Wraps the native shape type through AssignableValue2. Its own Dispose sets a local flag and
    /// then passes control up the chain.
    /// </summary>
    public class EditableShapeTypeViewModel : AssignableValue2
    {
      public unsafe EditableShapeTypeViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* model)
        : base(model)
      {
      }

      private bool m_IsDisposed;


      #region Methods

      private void OnDisposingManagedResources()
      {
        if (!this.m_IsDisposed)
          this.m_IsDisposed = true;
      }

      private void OnDisposingUnmanagedResources()
      {


      }

      #endregion Methods

      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          if (!this.m_IsDisposed)
          {
            this.OnDisposingManagedResources();
          }

          try
          {
            this.OnDisposingUnmanagedResources();
          }
          finally
          {
            base.Dispose(disposing);
          }
        }
        else
        {
          try
          {

          }
          finally
          {
            base.Dispose(disposing);
          }
        }
      }

    }

    /// <summary>
    /// Inheriting EditableEnumValueViewModel gives this axis name assignment and enum conversion
    /// for its standard and recent values. Disposal runs from this class through
    /// EditableEnumValueViewModel and then EditableValueBase3.
    /// </summary>
    public class EditableRotationAxisViewModel : EditableEnumValueViewModel
    {
      public unsafe EditableRotationAxisViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* model)
        : base(model)
      {
      }

      private bool m_IsDisposed;


      #region Methods

      private void OnDisposingManagedResources()
      {
        if (!this.m_IsDisposed)
          this.m_IsDisposed = true;
      }

      private void OnDisposingUnmanagedResources()
      {


      }

      #endregion Methods

      /// <summary>
      /// Disposing wrapper class members.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          if (!this.m_IsDisposed)
          {
            this.OnDisposingManagedResources();
          }

          try
          {
            this.OnDisposingUnmanagedResources();
          }
          finally
          {
            // Disposal continues in EditableEnumValueViewModel and then EditableValueBase3, which
            // releases the native value group observers.
            base.Dispose(disposing);
          }
        }
        else
        {
          try
          {

          }
          finally
          {
            base.Dispose(disposing);
          }
        }
      }
    }

    #endregion Members

    #region Property Definitions

    public IEnumerable<SafetyZoneViewModel.RotationAxis> RotationAxes
    {
      get
      {
        return this.m_RotationAxes;
      }
      private set
      {
        // This is a reference comparison: setting the same array again raises no notification, but
        // a new array with equal contents does.
        if (this.m_RotationAxes != value)
        {
          this.m_RotationAxes = value;
          this.RaisePropertyChanged("RotationAxes");
        }
      }
    }    

    private ICommand m_OpenSafetyZoneCommand;

    [DisplayName("OpenSafetyZoneCommand")]
    public ICommand OpenSafetyZoneCommand
    {
      get { return this.m_OpenSafetyZoneCommand; }
    }

    #region DestroySafetyZoneProperties

    /// <summary>
    /// Each destroyer below has the same order: it sets the shared base flag, takes the field and
    /// sets it to null, notifies, and then disposes the old child if one was there.
    /// </summary>
    private void DestroyEnableSafetyZoneProperty()
    {
      this.m_InPropertyDestroyer = true;

      EditableBoolViewModel disposable = this.m_EnableSafetyZone;
      this.m_EnableSafetyZone = null;
      RaisePropertyChanged("EnableSafetyZone");

      // A property that has already been destroyed is null here, so a second call only raises the
      // notification again.
      if(disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    private void DestroyShapeProperty()
    {
      this.m_InPropertyDestroyer = true;

      SafetyZoneViewModel.EditableShapeTypeViewModel disposable = this.m_Shape;
      this.m_Shape = null;
      RaisePropertyChanged("Shape");

      if (disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    private void DestroyAxisOfRotationProperty()
    {
      this.m_InPropertyDestroyer = true;

      SafetyZoneViewModel.EditableRotationAxisViewModel disposable = this.m_AxisOfRotation;
      this.m_AxisOfRotation = null;
      RaisePropertyChanged("AxisOfRotation");

      if (disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    private void DestroyAngleStepProperty()
    {
      this.m_InPropertyDestroyer = true;

      EditableDoubleViewModel disposable = this.m_AngleStep;
      this.m_AngleStep = null;
      RaisePropertyChanged("AngleStep");

      if (disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    private void DestroyFeedRateProperty()
    {
      this.m_InPropertyDestroyer = true;

      EditableDoubleViewModel disposable = this.m_FeedRate;
      this.m_FeedRate = null;
      RaisePropertyChanged("FeedRate");

      if (disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    private void DestroyOpenSafetyZoneCommandProperty()
    {
      this.m_InPropertyDestroyer = true;

      ICommand command = this.m_OpenSafetyZoneCommand;
      this.m_OpenSafetyZoneCommand = null;
      RaisePropertyChanged("OpenSafetyZoneCommand");

      // The object returned by NativeBridge.HostCommand is disposed only if it implements
      // IDisposable.
      IDisposable disposable = command as IDisposable;
      if (disposable != null)
      {
        disposable.Dispose();
      }

      GC.KeepAlive(this);
    }

    #endregion DestroySafetyZoneProperties

    #endregion Property Definitions

    #region Methods

    /// <summary>
    /// Disposing wrapper class members.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      // Same order as the nested classes: this level's flag, then the empty unmanaged step, then
      // ZoneViewModelBase inside finally, so the base still runs if an earlier step throws.
      if (disposing)
      {
        if (!this.m_IsDisposed)
        {
          this.OnDisposingManagedResources();
        }

        try
        {
          this.OnDisposingUnmanagedResources();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        try
        {

        }
        finally
        {
          base.Dispose(disposing);
        }
      }
    }

    /// <summary>
    /// Disposing of managed resources.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void OnDisposingManagedResources()
    {
      // Only sets the flag; the children are released by the registered destroyers, not here.
      if (!this.m_IsDisposed)
        this.m_IsDisposed = true;
    }

    /// <summary>
    /// Disposing unmanaged resources.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void OnDisposingUnmanagedResources()
    {

    }

    #endregion Methods
  }
}
