/*
 * Read-only observable list of MasterModelReferenceViewModel items tied to native collection
 * state: a NativeCursor, a NativeObserver and a ProxyWrapping delegate that turns native proxies
 * into item view models. Destroy tears this down once, in order: reset the cursor, drop the
 * delegate, detach the observer's native item, reset the observer, dispose every item, then mark
 * the collection destroyed. Dispose(true) runs Destroy and then disposes the observer and the
 * cursor; the finalizer only calls the empty FinalizeNative.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.ExceptionServices;

using JobSetup.ViewModels.MachineGroupSetup;

namespace ManagedUI.Interop
{
   public partial class ObservableModelCollection : ReadOnlyObservableCollection<MasterModelReferenceViewModel>, IDisposable
   {
      private bool m_IsDisposed;

      private ProxyWrapping m_ProxyWrapping;

      private readonly NativeCursor m_spWrapping;

      private readonly NativeObserver m_spCollectionObserver;

      public unsafe delegate MasterModelReferenceViewModel ProxyWrapping(IObservableModelProxy* proxy);

      /// <summary>
      /// Casts the wrapped Items list; this throws InvalidCastException if the list is not an
      /// ObservableCollection.
      /// </summary>
      protected ObservableCollection<MasterModelReferenceViewModel> ObservableItems => (ObservableCollection<MasterModelReferenceViewModel>)Items;

      private unsafe void Destroy()
      {
         // The guard makes the teardown run at most once even if Destroy is called again.
         if (!m_IsDisposed) {
            m_spWrapping.reset();
            m_ProxyWrapping = null;
            Module1.DetachNativeItem(m_spCollectionObserver.op_MemberSelection());
            m_spCollectionObserver.reset();
            foreach (MasterModelReferenceViewModel item in ObservableItems) {
               item?.Dispose();
            }
            FinalizeNative();
            m_IsDisposed = true;
         }
      }

      private void FinalizeNative()
      {
      }

      protected override unsafe void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
      {
         // Change notifications are dropped whenever the observer's native pointer is null.
         if (m_spCollectionObserver.GetPointer() != null) {
            base.OnCollectionChanged(args);
         }
      }

      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            try {
               Destroy();
            }
            finally {
               try {
                  m_spCollectionObserver.Dispose();
               }
               finally {
                  m_spWrapping.Dispose();
               }
            }
         }
         else {
            FinalizeNative();
         }
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }

      ~ObservableModelCollection()
      {
         Dispose(false);
      }
   }
}
