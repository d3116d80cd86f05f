// The constructors of ObservableModelCollection: the collection mechanism that mirrors one of the
// host's lists, which the other pages' collections follow.
using System;
using System.Collections.ObjectModel;
using JobSetup.ViewModels.MachineGroupSetup;

namespace ManagedUI.Interop
{
   public partial class ObservableModelCollection
   {
      /// <summary>
      /// Wraps every item already in the host's collection, and each one that the host inserts
      /// later at the host's index; an item that the host removes is removed and disposed.
      /// </summary>
      public unsafe ObservableModelCollection(NativeCollection* collection, ProxyWrapping wrapping, int reserved)
         : base(new ObservableCollection<MasterModelReferenceViewModel>())
      {
         m_ProxyWrapping = wrapping;
         m_spWrapping = new NativeCursor((NativeCursorHandle*)collection);
         m_spCollectionObserver = new NativeObserver(NativeBridge.ObserveCollection<NativeItem>(collection, Insert, RemoveAt));
         foreach (IntPtr proxy in NativeBridge.Proxies(collection)) {
            Insert(Count, proxy);
         }
      }

      public unsafe ObservableModelCollection(NativeCollection* collection)
         : this(collection, proxy => new MasterModelReferenceViewModel(proxy), 0)
      {
      }

      private unsafe void Insert(int index, IntPtr proxy)
      {
         ObservableItems.Insert(index, m_ProxyWrapping((IObservableModelProxy*)proxy));
      }

      private void RemoveAt(int index)
      {
         MasterModelReferenceViewModel item = ObservableItems[index];
         ObservableItems.RemoveAt(index);
         item?.Dispose();
      }
   }
}
