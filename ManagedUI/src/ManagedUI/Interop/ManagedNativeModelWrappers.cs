using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Cnc.JobSetup.MachineGroupSetup.Observable;

namespace ManagedUI.Interop
{
	#region SimulationViewModelBase Class Declaration

	/// <summary>
	/// This is the base class for wrapper classes, which represent a native simulation model.
	/// </summary>
#if !ManagedUIGenerateDocumentation
	[TypeConverter(typeof(ExpandableObjectConverter))]
#endif // !ManagedUIGenerateDocumentation
	public partial class SimulationViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// The property name of the IsInvalid property to use in a notification.
		/// </summary>
		public static string IsInvalidPropertyName;
		/// <summary>
		/// The property name of the Severity property to use in a notification.
		/// </summary>
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		#region Members

    private event PropertyChangedEventHandler m_PropertyChanged;

    private event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChanged;

    protected readonly SimulationHandle m_spNativeModel;

    protected unsafe IObservableModelProxy* m_pModelProxy;

    protected bool m_InPropertyDestroyer;

    private readonly ModelObserverHandle m_spModelObserver;

    private bool m_IsDisposed;

    private Action m_PropertyDestroyer;

    #endregion Members

    #region Events

    /// <summary>
    /// Raised when a property value changes.
    /// </summary>
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.m_PropertyChanged += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.m_PropertyChanged -= value;
      }
    }

    /// <summary>
    /// Raises the
    /// <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged">PropertyChanged</see>
    /// event.
    /// </summary>
    [SpecialName]
    protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      System.ComponentModel.PropertyChangedEventHandler handler = this.m_PropertyChanged;
      if (handler != null)
        handler(sender, e);
    }

    public virtual void RaisePropertyChanged(string propertyName)
    {
      raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Gets a value indicating whether there are errors in validation. Validation
    /// takes place in the ErrorsChanged event.
    /// </summary>
    public virtual bool HasErrors
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // Coming from Model side, we never have any errors.
        return false;
      }
    }

    /// <summary>
    /// Raised when the validation errors change.
    /// </summary>
    public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.m_ErrorsChanged += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.m_ErrorsChanged -= value;
      }
    }

    /// <summary>
    /// Raises the <see cref="ErrorsChanged"/>
    /// event.
    /// </summary>
    [SpecialName]
    protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
    {
      System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.m_ErrorsChanged;
      if (handler != null)
        handler(sender, e);
    }

    public void RaiseErrorsChanged(string propertyName)
    {
      raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Gets a value indicating whether this value is invalid.
    /// </summary>
    /// <category>Miscellaneous</category>
    public bool IsInvalid
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return false;
      }
    }

    #endregion Events

    #region Methods

    /// <summary>
    /// Gets the native simulation model.
    /// </summary>
    [Browsable(false)]
    public unsafe ISimulation* RawNativeModel
    {
      get
      {
        return this.m_spNativeModel.GetSimulationPointer();
      }
    }

    /// <summary>
    /// Registers a method, which destroys a property, once.
    /// </summary>
    protected void RegisterPropertyDestroyer(Action destroyer)
    {
      if (this.m_PropertyDestroyer == null || Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
      {
        this.m_PropertyDestroyer += destroyer;
      }
    }

    /// <summary>
    /// Disposing wrapper class members.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.OnDisposingManagedResources();
        }
        finally
        {
          try
          {
            this.m_spModelObserver.Dispose();
          }
          finally
          {
            this.m_spNativeModel.Dispose();
          }
        }
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Wraps a native machine reference collection.
    /// </summary>
    protected unsafe void AssignMachineReferenceCollection(ref MachineReferenceCollection field, IMachineReferenceCollection* collection)
    {
      field = new MachineReferenceCollection((NativeMachineReferenceCollection*)collection);
    }

    #endregion Methods
  }

  #endregion SimulationViewModelBase Class Declaration

	#region EditablePositionViewModelBase Class Declaration

	/// <summary>
	/// This is the base class for wrapper classes, which represent a native editable position.
	/// </summary>
#if !ManagedUIGenerateDocumentation
	[TypeConverter(typeof(ExpandableObjectConverter))]
#endif // !ManagedUIGenerateDocumentation
	public partial class EditablePositionViewModelBase : IViewModelBase, IDisposable
	{
		/// <summary>
		/// The property name of the IsInvalid property to use in a notification.
		/// </summary>
		public static string IsInvalidPropertyName;
		/// <summary>
		/// The property name of the Severity property to use in a notification.
		/// </summary>
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		#region Members

    private event PropertyChangedEventHandler m_PropertyChanged;

    private event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChanged;

    protected readonly EditablePositionHandle m_spNativeModel;

    protected unsafe IObservableModelProxy* m_pModelProxy;

    protected bool m_InPropertyDestroyer;

    private readonly EditablePositionObserverHandle m_spModelObserver;

    private bool m_IsDisposed;

    private Action m_PropertyDestroyer;

    #endregion Members

    #region Events

    /// <summary>
    /// Raised when a property value changes.
    /// </summary>
    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.m_PropertyChanged += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.m_PropertyChanged -= value;
      }
    }

    /// <summary>
    /// Raises the
    /// <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged">PropertyChanged</see>
    /// event.
    /// </summary>
    [SpecialName]
    protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      System.ComponentModel.PropertyChangedEventHandler handler = this.m_PropertyChanged;
      if (handler != null)
        handler(sender, e);
    }

    public virtual void RaisePropertyChanged(string propertyName)
    {
      raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Gets a value indicating whether there are errors in validation.
    /// </summary>
    public virtual bool HasErrors
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Raised when the validation errors change.
    /// </summary>
    public virtual event System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.m_ErrorsChanged += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.m_ErrorsChanged -= value;
      }
    }

    /// <summary>
    /// Raises the <see cref="ErrorsChanged"/>
    /// event.
    /// </summary>
    [SpecialName]
    protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
    {
      System.EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> handler = this.m_ErrorsChanged;
      if (handler != null)
        handler(sender, e);
    }

    public void RaiseErrorsChanged(string propertyName)
    {
      raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Gets a value indicating whether this value is invalid.
    /// </summary>
    /// <category>Miscellaneous</category>
    public bool IsInvalid
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return false;
      }
    }

    #endregion Events

    #region Methods

    /// <summary>
    /// Gets the native editable position.
    /// </summary>
    [Browsable(false)]
    public unsafe ISimulation.IEditablePosition* RawNativeModel
    {
      get
      {
        return this.m_spNativeModel.GetEditablePositionPointer();
      }
    }

    /// <summary>
    /// Registers a method, which destroys a property, once.
    /// </summary>
    protected void RegisterPropertyDestroyer(Action destroyer)
    {
      if (this.m_PropertyDestroyer == null || Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
      {
        this.m_PropertyDestroyer += destroyer;
      }
    }

    /// <summary>
    /// Disposing wrapper class members.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.OnDisposingManagedResources();
        }
        finally
        {
          try
          {
            this.m_spModelObserver.Dispose();
          }
          finally
          {
            this.m_spNativeModel.Dispose();
          }
        }
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion Methods
  }

  #endregion EditablePositionViewModelBase Class Declaration
}
