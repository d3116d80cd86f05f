// The halves of the view model bases in Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModa
// l.IStringMaterialReferenceCollection.ViewModel.NativeEditableViewModelBase.cs that join them to
// the host: the constructor over the native model and its observer, and the teardown that
// Dispose(bool) calls.
using System;

namespace ManagedUI.Interop
{
    public partial class NativeEditableViewModelBase
    {
        protected unsafe NativeEditableViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* model, IObservableModelProxy* proxy)
        {
            m_spNativeModel = new global::ManagedUI.Interop.NativeListSourcesHandle(model);
            m_pModelProxy = proxy;
            m_spModelObserver = new global::ManagedUI.Interop.NativeObserverHandle2(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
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
        private void OnDispose()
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
