/*
 * Exposes a native editable rectangular stock anchor to the managed UI as a view model with
 * PropertyChanged and ErrorsChanged events. It holds a handle to the anchor and a handle observing
 * the anchor set, and reads the raw anchor pointer through the anchor handle. Event subscription
 * is locked per instance, raising reads the delegate into a local first, and teardown actions are
 * registered through RegisterPropertyDestroyer. Disposal calls ReleaseResources, then disposes the
 * set observer and then the anchor handle, nesting each in a finally.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IEditableRectangularStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType;

namespace ManagedUI.Interop
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public partial class RectangularAnchorViewModel : IViewModelBase, IDisposable
  {
    #region static data-members
    public static string IsInvalidPropertyName;
    public static string ErrorSeverity;
    public static string WarningSeverity;
    public static string InformationSeverity;
    #endregion

    private PropertyChangedEventHandler m_PropertyChanged;
    private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
    protected readonly RectangularAnchorObserver m_spNativeModel;
    protected unsafe IObservableModelProxy* m_pModelProxy;
    protected bool m_InPropertyDestroyer;
    private readonly RectangularAnchorSetObserver m_spModelObserver;
    private bool m_IsDisposed;
    private Action m_PropertyDestroyer;

    #region PropertyChanged

    public virtual event PropertyChangedEventHandler PropertyChanged
    {
      // The lock on this instance keeps concurrent subscribe and unsubscribe calls from
      // overwriting each other's combined delegate.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_PropertyChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_PropertyChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Reading the delegate once into a local means a handler removed concurrently cannot turn
      // the checked value into null before it is invoked.
      PropertyChangedEventHandler handler;
      if ((handler = m_PropertyChanged) == null)
        return;
      handler(sender, e);
    }

    public virtual void RaisePropertyChanged(string propertyName)
    {
      raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region ErrorsChanged
    public virtual bool HasErrors { get; }

    public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_ErrorsChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_ErrorsChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
    {
      EventHandler<DataErrorsChangedEventArgs> handler;
      if ((handler = m_ErrorsChanged) == null)
        return;
      handler(sender, e);
    }

    public void RaiseErrorsChanged(string propertyName)
    {
      raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
    }
    #endregion

    public bool IsInvalid { get; }

    [Browsable(false)]
    public unsafe IEditableRectangularStockAnchorType* RawNativeModel
    {
      get
      {
        // GetNativeAnchor returns the pointer stored in the anchor handle's record; KeepAlive
        // holds this object until that read completes.
        IEditableRectangularStockAnchorType* model = m_spNativeModel.GetNativeAnchor();
        GC.KeepAlive(this);
        return model;
      }
    }

    protected void RegisterPropertyDestroyer(Action destroyer)
    {
      // Duplicates are detected by delegate equality over the invocation list, so a repeated
      // registration is skipped; with no destroyers yet the first is added directly.
      if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), (object)destroyer) == -1)
        m_PropertyDestroyer += destroyer;
      GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Nested finally blocks make the set observer and anchor handle dispose even if
      // ReleaseResources throws; the non-disposing path does nothing here.
      if (disposing)
      {
        try
        {
          this.ReleaseResources();
        }
        finally
        {
          try
          {
            m_spModelObserver.Dispose();
          }
          finally
          {
            m_spNativeModel.Dispose();
          }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
