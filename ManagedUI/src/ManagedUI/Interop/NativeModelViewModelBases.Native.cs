// The halves of the view model bases in NativeModelViewModelBases.cs that join them to the host: the
// constructor over the native model and its observer, and the teardown that Dispose(bool) calls.
using System;

namespace ManagedUI.Interop
{
    public partial class NativeModelViewModelBase
    {
        protected unsafe NativeModelViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* model, IObservableModelProxy* proxy)
        {
            m_spNativeModel = new global::PreviewSettingsHandle(model);
            m_pModelProxy = proxy;
            m_spModelObserver = new global::PreviewObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
        private void DisposeModel()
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

    public partial class NativeFixtureModelViewModelBase
    {
        protected unsafe NativeFixtureModelViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* model, IObservableModelProxy* proxy)
        {
            m_spNativeModel = new global::FixturePreviewSettingsHandle(model);
            m_pModelProxy = proxy;
            m_spModelObserver = new global::FixturePreviewObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
        private void DisposeModel()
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
