// Native half of the handles in WrappingHelpers.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.
using JobSetup.ViewModels.MachineGroupSetup;
using System.Collections.ObjectModel;
using System;

public sealed partial class NativeObjectHandle
{
    /// <summary>
    /// Both paths call DestroyNativeRecord, which frees the record once and nulls pPtr, so the
    /// second call does nothing.
    /// </summary>
    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class NativeObserverHandle
{
    /// <summary>
    /// Allocates the two-slot record, takes a reference to the target through
    /// ConstructNativeRecord, and frees only the storage if that call throws, leaving pPtr unset.
    /// </summary>
    public unsafe NativeObserverHandle(ManagedUI.Interop.NativeObservable2* target)
    {
        StandardLayouts.NativeObserverHandleRecord* storage = (StandardLayouts.NativeObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeObserverHandleRecord* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(storage, 16ul);
            }
        }
        pPtr = record;
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class NativeWorkholdingHandle
{
    /// <summary>
    /// Same pattern, holding a reference to the workholding model.
    /// </summary>
    public unsafe NativeWorkholdingHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IWorkholding* target)
    {
        StandardLayouts.NativeWorkholdingHandleRecord* storage = (StandardLayouts.NativeWorkholdingHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeWorkholdingHandleRecord* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(storage, 16ul);
            }
        }
        pPtr = record;
    }

    /// <summary>
    /// Same single-free pair as the other handles.
    /// </summary>
    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

namespace ManagedUI.Interop
{
     public partial class StockReferenceCollection
     {
          /// <summary>
          /// Mirrors the host's stock references with the collection mechanism of
          /// ObservableModelCollection, each wrapped in a StockReferenceViewModel.
          /// </summary>
          public unsafe StockReferenceCollection(NativeReferenceCollection* collection)
                : base(new ObservableCollection<StockReferenceViewModel>())
          {
                m_ProxyWrapping = proxy => new StockReferenceViewModel(proxy);
                // Holds a reference to the host collection for as long as this object keeps the
                // handle.
                m_spWrapping = new global::NativeObjectHandle((StandardLayouts.NativeTarget*)collection);
                // Host notifications go to Insert and RemoveAt, which apply the host's index
                // unchanged to ObservableItems.
                m_spCollectionObserver = new global::NativeObserverHandle(NativeBridge.ObserveCollection<NativeObservable2>(collection, Insert, RemoveAt));
                // Appends the host's current proxies in order: with three proxies, Count is 0, 1
                // and 2 at each call, so each lands after the one before.
                foreach (IntPtr proxy in NativeBridge.Proxies(collection))
                {
                     Insert(Count, proxy);
                }
          }

          private unsafe void Insert(int index, IntPtr proxy)
          {
                // Wraps the raw proxy pointer in a new StockReferenceViewModel at the host's
                // index.
                ObservableItems.Insert(index, m_ProxyWrapping((global::IObservableModelProxy*)proxy));
          }

          private void RemoveAt(int index)
          {
                // Reads the item before removing it so it can still be disposed once it is out of
                // the list.
                StockReferenceViewModel item = ObservableItems[index];
                ObservableItems.RemoveAt(index);
                ((IDisposable)item)?.Dispose();
          }
     }
}

