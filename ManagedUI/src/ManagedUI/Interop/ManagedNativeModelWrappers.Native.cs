// The halves of the view model bases in ManagedNativeModelWrappers.cs that join them to the host:
// the constructor over the native model and its observer, and the teardown that Dispose(bool)
// calls.
using Cnc.JobSetup.MachineGroupSetup.Observable;
using System;

namespace ManagedUI.Interop
{
  public partial class SimulationViewModelBase
  {
    protected unsafe SimulationViewModelBase(ISimulation* model, IObservableModelProxy* proxy)
    {
      m_spNativeModel = new global::SimulationHandle(model);
      m_pModelProxy = proxy;
      m_spModelObserver = new global::ModelObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
    private void OnDisposingManagedResources()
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

  public partial class EditablePositionViewModelBase
  {
    protected unsafe EditablePositionViewModelBase(ISimulation.IEditablePosition* model, IObservableModelProxy* proxy)
    {
      m_spNativeModel = new global::EditablePositionHandle(model);
      m_pModelProxy = proxy;
      m_spModelObserver = new global::EditablePositionObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
    private void OnDisposingManagedResources()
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
