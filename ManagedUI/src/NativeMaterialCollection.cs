/*
 * Mirrors a host collection of material references as a read-only observable list of
 * MaterialReferenceViewModel. The constructor keeps a handle over the collection and attaches an
 * observer whose insert and remove callbacks go to Insert and RemoveAt. It then appends a view
 * model for each proxy already present. Changes go through the wrapped ObservableCollection, and
 * its events reach listeners through OnCollectionChanged until teardown clears m_ProxyWrapping.
 * Dispose tears down once, then disposes both handles in nested finally blocks so each runs even
 * if an earlier step throws.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.ExceptionServices;
using JobSetup.ViewModels;
using ManagedUI.Interop;

/// <summary>
/// The material references of the material list dialog, mirrored from the host's list with the
/// collection mechanism of ObservableModelCollection.
/// </summary>
public class NativeMaterialCollection : ReadOnlyObservableCollection<MaterialReferenceViewModel>, IDisposable
{
   private bool m_IsDisposed;
   private ProxyWrapping m_ProxyWrapping;
   private readonly NativeSourceModelHandle m_spWrapping;
   private readonly ManagedUI.Interop.NativeObserverHandle2 m_spCollectionObserver;

   public unsafe delegate MaterialReferenceViewModel ProxyWrapping(IObservableModelProxy* proxy);

   public unsafe NativeMaterialCollection(NativeMaterialReferences* collection)
      : base(new ObservableCollection<MaterialReferenceViewModel>())
   {
      m_ProxyWrapping = proxy => new MaterialReferenceViewModel(proxy);
      m_spWrapping = new NativeSourceModelHandle((StandardLayouts.NativeSourceModel*)collection);
      m_spCollectionObserver = new ManagedUI.Interop.NativeObserverHandle2(NativeBridge.ObserveCollection<NativeObserverTarget>(collection, Insert, RemoveAt));
      foreach (IntPtr proxy in NativeBridge.Proxies(collection)) {
         // Insert(Count, proxy) appends, so three existing proxies land at indexes 0, 1 and 2 in
         // the host's order.
         Insert(Count, proxy);
      }
   }

   /// <summary>
   /// The cast holds because the constructor gave base an ObservableCollection. Changes made
   /// through it raise the events that ReadOnlyObservableCollection forwards to
   /// OnCollectionChanged.
   /// </summary>
   protected ObservableCollection<MaterialReferenceViewModel> ObservableItems => (ObservableCollection<MaterialReferenceViewModel>)Items;

   private unsafe void Insert(int index, IntPtr proxy)
   {
      ObservableItems.Insert(index, m_ProxyWrapping((IObservableModelProxy*)proxy));
   }

   private void RemoveAt(int index)
   {
      // The item is read before removal so it can be disposed after it leaves the list; a null
      // entry is skipped.
      MaterialReferenceViewModel item = ObservableItems[index];
      ObservableItems.RemoveAt(index);
      item?.Dispose();
   }

   /// <summary>
   /// Drops the wrapping first, then takes the observer off the host, then disposes the items.
   /// </summary>
   private void Destroy()
   {
      m_spWrapping.reset();
      m_ProxyWrapping = null;
      m_spCollectionObserver.reset();
      foreach (MaterialReferenceViewModel item in ObservableItems) {
         item?.Dispose();
      }
      m_IsDisposed = true;
   }

   protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
   {
      // Change events are dropped once the collection is torn down.
      if (m_ProxyWrapping != null) {
         base.OnCollectionChanged(args);
      }
   }

   [HandleProcessCorruptedStateExceptions]
   protected virtual void Dispose(bool disposing)
   {
      // m_IsDisposed is set only at the end of Destroy, so if Destroy throws, a later Dispose runs
      // it again.
      if (disposing && !m_IsDisposed) {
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
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
      // Keeps this instance reachable until Dispose(true) and SuppressFinalize have returned.
      GC.KeepAlive(this);
   }
}
