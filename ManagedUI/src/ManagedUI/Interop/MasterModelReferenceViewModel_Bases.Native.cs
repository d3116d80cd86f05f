// The halves of the view model bases in MasterModelReferenceViewModel_Bases.cs that join them to
// the host: the constructor over the native model and its observer, and the teardown that
// Dispose(bool) calls.
using System;

namespace ManagedUI.Interop
{
   public partial class NativeModelViewModelBase2 {
      protected unsafe NativeModelViewModelBase2(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* model, IObservableModelProxy* proxy) {
         m_spNativeModel = new global::NativeMasterModelHandle(model);
         m_pModelProxy = proxy;
         m_spModelObserver = new global::NativeMasterModelObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
      }

      /// <summary>
      /// The host calls this with the name of the child that changed.
      /// </summary>
      protected virtual void OnModelChanged(string name) {
         RaisePropertyChanged(name);
      }

      /// <summary>
      /// Runs the property destroyers once, then resets the observer, whose last reference takes it
      /// off the host.
      /// </summary>
      private void ReleaseNativeModel() {
         if (!m_IsDisposed) {
            try {
               m_PropertyDestroyer?.Invoke();
            }
            finally {
               m_spModelObserver.reset();
               m_IsDisposed = true;
            }
         }
         GC.KeepAlive(this);
      }
   }

    public partial class NativeStockReferenceViewModelBase {
        protected unsafe NativeStockReferenceViewModelBase(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* model, IObservableModelProxy* proxy) {
            m_spNativeModel = new global::NativeStockReferenceHandle(model);
            m_pModelProxy = proxy;
            m_spModelObserver = new global::NativeStockReferenceObserverHandle(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<global::NativeObserverTarget>(model));
        }

        /// <summary>
        /// The host calls this with the name of the child that changed.
        /// </summary>
        protected virtual void OnModelChanged(string name) {
            RaisePropertyChanged(name);
        }

        /// <summary>
        /// Runs the property destroyers once, then resets the observer, whose last reference takes it
        /// off the host.
        /// </summary>
        private void ReleaseNativeModel() {
            if (!m_IsDisposed) {
                try {
                    m_PropertyDestroyer?.Invoke();
                }
                finally {
                    m_spModelObserver.reset();
                    m_IsDisposed = true;
                }
            }
            GC.KeepAlive(this);
        }
    }
}
