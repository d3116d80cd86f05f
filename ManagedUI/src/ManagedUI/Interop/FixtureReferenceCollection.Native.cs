// The constructors of FixtureReferenceCollection, mirroring the host's fixtures with the collection
// mechanism of ObservableModelCollection.
using System;
using System.Collections.ObjectModel;
using JobSetup.ViewModels.MachineGroupSetup;

namespace ManagedUI.Interop
{
    public partial class FixtureReferenceCollection
    {
        /// <summary>
        /// m_ProxyWrapping is stored before the observer and the initial fill because Insert uses
        /// it; the observer is attached before the existing proxies are copied, and Insert(Count,
        /// proxy) appends them in the host's order.
        /// </summary>
        public unsafe FixtureReferenceCollection(NativeCollection* collection, ProxyWrapping wrapping, int reserved)
            : base(new ObservableCollection<FixtureReferenceViewModel>())
        {
            m_ProxyWrapping = wrapping;
            m_spWrapping = new global::WrappingHandle((StandardLayouts.NativeBlock*)collection);
            m_spCollectionObserver = new global::CollectionObserverHandle(NativeBridge.ObserveCollection<CollectionProxyNative>(collection, Insert, RemoveAt));
            foreach (IntPtr proxy in NativeBridge.Proxies(collection))
            {
                Insert(Count, proxy);
            }
        }

        /// <summary>
        /// The default wrapping makes a FixtureReferenceViewModel for each proxy.
        /// </summary>
        public unsafe FixtureReferenceCollection(NativeCollection* collection)
            : this(collection, proxy => new FixtureReferenceViewModel(proxy), 0)
        {
        }

        private unsafe void Insert(int index, IntPtr proxy)
        {
            ObservableItems.Insert(index, m_ProxyWrapping((global::IObservableModelProxy*)proxy));
        }

        private void RemoveAt(int index)
        {
            // The item is read before it leaves the collection so it can be disposed afterwards; a
            // null entry is skipped, and an index outside the collection throws from the indexer.
            FixtureReferenceViewModel item = ObservableItems[index];
            ObservableItems.RemoveAt(index);
            item?.Dispose();
        }
    }
}
