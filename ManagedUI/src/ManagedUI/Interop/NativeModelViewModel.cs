/*
 * Exposes a native stock setup model to the managed UI with PropertyChanged and ErrorsChanged
 * events, holding one handle to the model and one handle observing it. The raw IStockSetup pointer
 * is read through the model handle. Subscriptions are serialized on the instance, raising copies
 * the delegate first, and per-property teardown actions are collected through
 * RegisterPropertyDestroyer. Disposal runs ReleaseResources, then the observer, then the model
 * handle, each in a finally. AssignStockReferences lets derived code wrap a native reference
 * collection in a managed StockReferenceCollection field.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IStockReferenceCollection = Cnc.JobSetup.MachineGroupSetup.Observable.IStockReferenceCollection;
using IStockSetup = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;

namespace ManagedUI.Interop
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public partial class NativeModelViewModel : IViewModelBase, IDisposable
  {
    #region static data-members
    public static string IsInvalidPropertyName;
    public static string ErrorSeverity;
    public static string WarningSeverity;
    public static string InformationSeverity;
    #endregion

    private PropertyChangedEventHandler m_PropertyChanged;
    private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
    protected readonly NativeStockSetupHandle m_spNativeModel;
    protected unsafe IObservableModelProxy* m_pModelProxy;
    protected bool m_InPropertyDestroyer;
    private readonly NativeStockSetupObserverHandle m_spModelObserver;
    private bool m_IsDisposed;
    private Action m_PropertyDestroyer;

    #region PropertyChanged

    public virtual event PropertyChangedEventHandler PropertyChanged
    {
      // Synchronized takes a lock on this instance, so add and remove from several threads cannot
      // drop a subscriber while the multicast delegate is rebuilt.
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
      // The local copy keeps the null check and the call on one delegate, even if the last handler
      // is removed on another thread in between.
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
    #endregion

    public bool IsInvalid { get; }

    [Browsable(false)]
    public unsafe IStockSetup* RawNativeModel
    {
      get
      {
        // GetModel reads through the model handle; KeepAlive stops this view model, and with it
        // the handle, from being finalized before the pointer is returned.
        IStockSetup* model = m_spNativeModel.GetModel();
        GC.KeepAlive(this);
        return model;
      }
    }

    protected void RegisterPropertyDestroyer(Action destroyer)
    {
      // A destroyer is added only if no equal delegate (same target and method) is already in the
      // invocation list, so the same destroyer registered twice runs once.
      if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), (object)destroyer) == -1)
        m_PropertyDestroyer += destroyer;
      GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The observer is disposed before the model handle it watches; with disposing false this
      // method does nothing.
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

    public void RaiseErrorsChanged(string propertyName)
    {
      raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
    }

    protected unsafe void AssignStockReferences(ref StockReferenceCollection field, IStockReferenceCollection* collection)
    {
      // The IStockReferenceCollection pointer is cast to NativeReferenceCollection*, and the new
      // wrapper replaces whatever the caller's field held without disposing it.
      field = new StockReferenceCollection((NativeReferenceCollection*)collection);
    }
  }
}
