// Native half of the handles in ReadOnlyObservableCollection.cs: the constructor over the target,
// and the destroy and finalize pair, which both reset and free the record.

public sealed partial class WrappingHandle
{
    private unsafe void DestroyOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class CollectionObserverHandle
{
    public unsafe CollectionObserverHandle(ManagedUI.Interop.CollectionProxyNative* target)
    {
        StandardLayouts.CollectionObserverHandleRecord* storage = (StandardLayouts.CollectionObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.CollectionObserverHandleRecord* record;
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

    private unsafe void DestroyOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeOwned()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
