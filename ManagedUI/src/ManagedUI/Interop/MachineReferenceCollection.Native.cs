// The form of the MachineReferenceCollection constructor that SimulationViewModelBase calls: it
// hands on to the constructor that the class has, then mirrors the host's machines with the
// collection mechanism of ObservableModelCollection.
using System;

namespace ManagedUI.Interop
{
    using JobSetup.ViewModels.MachineGroupSetup;

    public partial class MachineReferenceCollection
    {
        public unsafe MachineReferenceCollection(NativeMachineReferenceCollection* collection)
            : this(new NativeHandle((StandardLayouts.NativeSourceHandle*)collection), new NativeObserverHandle3(new NativeObserverCallbacks().Attach<NativeObservableTarget>(collection)), proxy => new MachineReferenceViewModel(proxy))
        {
            NativeObserverCallbacks callbacks = Host.NativeObjects.Resolve<NativeObserverCallbacks>(m_spCollectionObserver.op_MemberSelection());
            callbacks.OnInserted = (index, item) => Insert(index, item.Proxy);
            callbacks.OnRemoved = (index, item) => RemoveAt(index);
            foreach (IntPtr proxy in NativeBridge.Proxies(collection))
            {
                Insert(Count, proxy);
            }
        }

        private unsafe void Insert(int index, IntPtr proxy)
        {
            ObservableItems.Insert(index, m_ProxyWrapping((IObservableModelProxy*)proxy));
        }

        private void RemoveAt(int index)
        {
            MachineReferenceViewModel item = ObservableItems[index];
            ObservableItems.RemoveAt(index);
            item?.Dispose();
        }
    }
}
