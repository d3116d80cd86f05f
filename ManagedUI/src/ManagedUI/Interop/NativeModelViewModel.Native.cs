// The halves of the view model bases in NativeModelViewModel.cs that join them to the host: the
// constructor over the native model and its observer, and the teardown that Dispose(bool) calls.
using IStockSetup = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;
using System;

namespace ManagedUI.Interop
{
  public partial class NativeModelViewModel
  {
    protected unsafe NativeModelViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* model, IObservableModelProxy* proxy)
    {
      m_spNativeModel = new global::NativeStockSetupHandle(model);
      m_pModelProxy = proxy;
      m_spModelObserver = new global::NativeStockSetupObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
    }

    /// <summary>
    /// The host calls this with the name of the child that changed.
    /// </summary>
    protected virtual void OnModelChanged(string name)
    {
      RaisePropertyChanged(name);
    }

    /// <summary>
    /// Runs the property destroyers once, then resets the observer, whose last reference takes it
    /// off the host.
    /// </summary>
    private void ReleaseResources()
    {
      if (!m_IsDisposed)
      {
        try
        {
          m_PropertyDestroyer?.Invoke();
        }
        finally
        {
          m_spModelObserver.reset();
          m_IsDisposed = true;
        }
      }
      GC.KeepAlive(this);
    }
  }
}
