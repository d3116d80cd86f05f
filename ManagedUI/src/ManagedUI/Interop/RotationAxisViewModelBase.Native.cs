// The halves of the view model bases in RotationAxisViewModelBase.cs that join them to the host:
// the constructor over the native model and its observer, and the teardown that Dispose(bool)
// calls.
using System;

namespace ManagedUI.Interop
{
    public partial class RotationAxisViewModelBase
    {
        protected unsafe RotationAxisViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* model, IObservableModelProxy* proxy)
        {
            m_spNativeModel = new global::RotationAxisHandle(model);
            m_pModelProxy = proxy;
            m_spModelObserver = new global::RotationObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
        private void DestroyAllProperties()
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
