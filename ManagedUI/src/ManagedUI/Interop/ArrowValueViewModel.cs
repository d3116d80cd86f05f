/*
 * Exposes a native editable arrow value to the managed UI as a view model with PropertyChanged and
 * ErrorsChanged events. It owns two handles, one to the native value and one observing the model,
 * and reads the raw native pointer through the value handle. Event add and remove are serialized
 * on the instance, and raising copies the delegate first. Derived view models register
 * per-property teardown actions through RegisterPropertyDestroyer. Disposal runs ReleaseResources,
 * then the model observer, then the value handle, each in a finally so later steps still run if an
 * earlier one throws.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IEditableArrowValueType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType;

namespace ManagedUI.Interop
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public partial class ArrowValueViewModel : IViewModelBase, IDisposable
  {
    #region static data-members
    public static string IsInvalidPropertyName;
    public static string ErrorSeverity;
    public static string WarningSeverity;
    public static string InformationSeverity;
    #endregion

    private PropertyChangedEventHandler m_PropertyChanged;
    private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
    protected readonly ArrowValueObserver m_spNativeModel;
    protected unsafe IObservableModelProxy* m_pModelProxy;
    protected bool m_InPropertyDestroyer;
    private readonly ArrowCollectionObserver m_spModelObserver;
    private bool m_IsDisposed;
    private Action m_PropertyDestroyer;

    #region PropertyChanged

    public virtual event PropertyChangedEventHandler PropertyChanged
    {
      // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls cannot
      // lose a handler while combining delegates.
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
      PropertyChangedEventHandler handler;
      // Copies the delegate into a local first, so an unsubscribe on another thread between the
      // null check and the call cannot leave a null to invoke.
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
    public unsafe IEditableArrowValueType* RawNativeModel
    {
      get
      {
        // The pointer comes straight from the value handle; KeepAlive holds this view model, and
        // with it the handle, alive until the read is done.
        IEditableArrowValueType* model = m_spNativeModel.GetNativeValue();
        GC.KeepAlive(this);
        return model;
      }
    }

    protected void RegisterPropertyDestroyer(Action destroyer)
    {
      // GetInvocationList yields the single delegates already combined, and LastIndexOf compares
      // them by delegate equality (same target and method). Registering the same destroyer twice
      // therefore leaves one entry, and an empty list takes the first one directly.
      if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), (object)destroyer) == -1)
        m_PropertyDestroyer += destroyer;
      GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // With disposing false nothing is done in this method; native handles are released only on
      // the explicit Dispose path.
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
