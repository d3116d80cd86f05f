// Native half of the handles in MachineReferenceCollectionHandles.cs: the constructor over the
// target, and the destroy and finalize pair, which both reset and free the record.

public sealed partial class NativeHandle
{
    private unsafe void DestroyWrapper()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeWrapper()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class NativeObserverHandle3
{
    public unsafe NativeObserverHandle3(ManagedUI.Interop.NativeObservableTarget* target)
    {
        StandardLayouts.NativeObserverHandle3Record* storage = (StandardLayouts.NativeObserverHandle3Record*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeObserverHandle3Record* record;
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

    private unsafe void DestroyWrapper()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeWrapper()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
