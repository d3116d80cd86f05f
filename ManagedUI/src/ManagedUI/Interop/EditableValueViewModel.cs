/*
 * Extends the arrow-value view model with an editable value, state flags, command properties and
 * two observable lists of standard and recent values, each backed by a native value-list observer
 * handle. Derived classes supply how a native value record is added to or removed from one of
 * these lists. On disposal the native lists are detached and their handles reset once, then the
 * base teardown runs, and finally the recent and standard observer handles are disposed, each
 * stage guarded by finally.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using StandardLayouts;
using ArrowValueType = JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.ArrowValueType;

namespace ManagedUI.Interop
{
  [DebuggerDisplay("{DebuggerDisplay,nq}")]
  public abstract partial class EditableValueViewModel : ArrowValueViewModel, IDisposable
  {
    private bool m_IsDisposed;
    private ICommand m_EnterKeyCommand;
    private ICommand m_DeleteCommand;
    private ArrowValueType m_Value;
    private ObservableCollection<ArrowValueType> m_StandardValues;
    private ObservableCollection<ArrowValueType> m_RecentValues;
    private readonly ArrowValueListObserver m_spStandardValuesObserver;
    private readonly ArrowValueListObserver m_spRecentValuesObserver;

    protected abstract unsafe void AddCollectionValue(ObservableCollection<ArrowValueType> collection, ArrowValueTypeRecord* spValue);

    protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ArrowValueType> collection, ArrowValueTypeRecord* spValue);

    /// <summary>
    /// Guarded by this class's own m_IsDisposed, separate from the base field of the same name, so
    /// a repeated Dispose does not detach the native lists again.
    /// </summary>
    private unsafe void ReleaseValueObservers()
    {
      if (!m_IsDisposed)
      {
        // The list pointer is read from the handle before reset is called on that same handle;
        // standard values are detached first, then recent values.
        NativeMethods.DetachArrowValueList(m_spStandardValuesObserver.op_MemberSelection());
        m_spStandardValuesObserver.reset();
        NativeMethods.DetachArrowValueList(m_spRecentValuesObserver.op_MemberSelection());
        m_spRecentValuesObserver.reset();
        m_IsDisposed = true;
      }
    }

    [Category("EditableValue")] [DisplayName("EnterKeyCommand")] public ICommand EnterKeyCommand => m_EnterKeyCommand;

    /// <summary>
    /// Sets m_InPropertyDestroyer, clears the field, notifies bindings so they read null, and only
    /// then disposes the old command if it implements IDisposable.
    /// </summary>
    private void DestroyEnterKeyCommandProperty()
    {
      m_InPropertyDestroyer = true;
      ICommand oldValue = m_EnterKeyCommand;
      m_EnterKeyCommand = null;
      this.RaisePropertyChanged("EnterKeyCommand");
      (oldValue as IDisposable)?.Dispose();
      GC.KeepAlive(this);
    }

    [Category("EditableValue")] [DisplayName("DeleteCommand")] public ICommand DeleteCommand => m_DeleteCommand;

    [Category("EditableValue")]
    public virtual ArrowValueType Value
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

    [Category("EditableValue")] public bool IsEnabled { get; set; }

    [Category("EditableValue")] public bool IsReadOnly { get; set; }

    [Category("EditableValue")] public bool IsHardLocked { get; set; }

    [Category("EditableValue")] public bool IsSoftLocked { get; set; }

    [Category("EditableValue")] public bool HasSyntaxError { get; set; }

    [Category("EditableValue")] public bool HasValue { get; set; }

    [Category("EditableValue")]
    public ObservableCollection<ArrowValueType> StandardValues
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

    [Category("EditableValue")] public bool UseRecentValues { get; set; }

    [Category("EditableValue")] public bool CanRemoveRecentValues { get; set; }

    [Category("EditableValue")]
    public ObservableCollection<ArrowValueType> RecentValues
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
        // Example: a Value of ArrowValueType.Incremental shows as {Incremental}; the nq option on
        // DebuggerDisplay drops the surrounding quotes.
        string result = "{" + Value.ToString() + "}";
        GC.KeepAlive(this);
        return result;
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The native lists are detached while their observer handles still exist; the base then
      // releases resources, the model observer and the value handle, and the two list observer
      // handles go last. With disposing false only the base is called.
      if (disposing)
      {
        try
        {
          this.ReleaseValueObservers();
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
              m_spRecentValuesObserver.Dispose();
            }
            finally
            {
              m_spStandardValuesObserver.Dispose();
            }
          }
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
