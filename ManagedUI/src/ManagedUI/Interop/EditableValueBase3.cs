using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Windows.Input;

using JobSetup.ViewModels.MachineGroupSetup;
using StandardLayouts;

namespace ManagedUI.Interop {

  /// <summary>
  /// Represents the base class for editable rotation axis values.
  /// </summary>
  [DebuggerDisplay("{DebuggerDisplay,nq}")]
  public abstract partial class EditableValueBase3 : RotationAxisViewModelBase, IDisposable
  {
    #region EditableValueBase3 Managed Wrapper Class

    /// <summary>
    /// Set once this level's managed teardown has run.
    /// </summary>
    private bool m_IsDisposed;

    #endregion EditableValueBase3 Managed Wrapper Class

    #region Members

    private ICommand m_EnterKeyCommand;
    private ICommand m_DeleteCommand;
    private SafetyZoneViewModel.RotationAxis m_Value;
    private ObservableCollection<SafetyZoneViewModel.RotationAxis> m_StandardValues;
    private ObservableCollection<SafetyZoneViewModel.RotationAxis> m_RecentValues;

    #endregion Members

    #region Methods

    /// <summary>
    /// Adds a native value to the given collection.
    /// </summary>
    protected abstract unsafe void AddCollectionValue(ObservableCollection<SafetyZoneViewModel.RotationAxis> collection, 
      RotationAxisValueRecord* spValue);

    /// <summary>
    /// Removes a native value from the given collection.
    /// </summary>
    protected abstract unsafe void RemoveCollectionValue(ObservableCollection<SafetyZoneViewModel.RotationAxis> collection, 
      RotationAxisValueRecord* spValue);

    #endregion Methods

    #region Property Definitions

    /// <summary>
    /// Gets the command, which is executed when the Enter key is pressed.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    [DisplayName("EnterKeyCommand")]
    public ICommand EnterKeyCommand
    {
      get { return this.m_EnterKeyCommand; }
    }

    /// <summary>
    /// The field is cleared and the change raised before the old command is disposed, so bindings
    /// re-read null rather than a disposed command. The flag is set first so other code can tell a
    /// teardown is in progress.
    /// </summary>
    private void DestroyEnterKeyCommandProperty()
    {
      this.m_InPropertyDestroyer = true;

      ICommand command = this.m_EnterKeyCommand;
      this.m_EnterKeyCommand = null;
      RaisePropertyChanged("EnterKeyCommand");

      IDisposable disposable = command as IDisposable;
      if (disposable != null)
      {
        disposable.Dispose();
      }

      // Keeps this instance reachable until the old command has been disposed.
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Gets the command, which deletes a value.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    [DisplayName("DeleteCommand")]
    public ICommand DeleteCommand
    {
      get { return this.m_DeleteCommand; }
    }
    
    /// <summary>
    /// Gets or sets the current value.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public virtual SafetyZoneViewModel.RotationAxis Value
    {
      get { return this.m_Value; }
      set
      {
        this.m_Value = value;
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="EditableValueBase3"/> is editable.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool IsEnabled { get; set; }

    /// <summary>
    /// Gets a value indicating whether this value is read-only.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool IsReadOnly { get; set; }

    /// <summary>
    /// Gets a value indicating whether this value has a hard lock.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool IsHardLocked { get; set; }

    /// <summary>
    /// Gets a value indicating whether this value has a soft lock.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool IsSoftLocked { get; set; }

    /// <summary>
    /// Gets a value indicating whether syntax errors, which are occurring
    /// while this value is edited, are available.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool HasSyntaxError { get; set; }

    /// <summary>
    /// Gets a value indicating whether a value is available.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool HasValue { get; set; }

    /// <summary>
    /// Gets a collection of common standard values.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public ObservableCollection<SafetyZoneViewModel.RotationAxis> StandardValues
    {
      get { return this.m_StandardValues; }
      set
      {
        this.m_StandardValues = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the recent values are used.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool UseRecentValues { get; set; }

    /// <summary>
    /// Gets a value indicating whether the recent values can be removed.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public bool CanRemoveRecentValues { get; set; }

    /// <summary>
    /// Gets a collection of recently used values.
    /// </summary>
    /// <category>EditableValue</category>
    [Category("EditableValue")]
    public ObservableCollection<SafetyZoneViewModel.RotationAxis> RecentValues
    {
      get { return this.m_RecentValues; }
      set
      {
        this.m_RecentValues = value;
      }
    }

    /// <summary>
    /// Safe observer of the native model instance.
    /// </summary>
    private readonly ValueGroupHandle m_spStandardValuesObserver;

    /// <summary>
    /// Safe observer of the native model instance.
    /// </summary>
    private readonly ValueGroupHandle m_spRecentValuesObserver;

    #region Instance Properties

    #region DebuggerDisplay

    protected virtual string DebuggerDisplay
    {
      get
      {
        // Braces wrap the enum name, so a Value of X shows as "{X}".
        return "{" + this.Value.ToString() + "}";
      }
    }

    #endregion DebuggerDisplay

    #endregion Instance Properties

    #endregion Property Definitions

    #region Methods

    /// <summary>
    /// Disposing wrapper class members.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      // Order on an explicit dispose: this level's teardown, then the base, which releases its
      // model observer and native model, then the recent-values observer, and last the
      // standard-values observer.
      if(disposing)
      {
        try
        {
          this.OnDisposingManagedResources();
        }
        finally
        {
          try
          {
            base.Dispose(disposing);
          }
          finally
          {
            // Each release sits in its own finally, so a throw in an earlier step still lets the
            // later ones run.
            try
            {
              this.m_spRecentValuesObserver.Dispose();
            }
            finally
            {
              this.m_spStandardValuesObserver.Dispose();
            }
          }
        }
      }
      else
      {
        // On the finalizer path only the base runs; the observers are left alone here.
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
    private unsafe void OnDisposingManagedResources()
    {
      // Runs once; a repeated call finds the flag set and releases nothing again.
      if (!this.m_IsDisposed)
      {
        // Each observer is passed to Module1.DetachValueGroup before its reset, standard values
        // before recent values.
        Module1.DetachValueGroup(this.m_spStandardValuesObserver.op_MemberSelection());
        this.m_spStandardValuesObserver.reset();
        Module1.DetachValueGroup(this.m_spRecentValuesObserver.op_MemberSelection());
        this.m_spRecentValuesObserver.reset();
        this.m_IsDisposed = true;
      }
    }

    #endregion Methods
  }
}
