// Native half of the handles in IModelReference.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class NativeStockModelHandle
{
    /// <summary>
    /// The 16-byte storage goes to ConstructNativeRecord, and the pointer that call returns, not
    /// storage, is what pPtr keeps.
    /// </summary>
    public unsafe NativeStockModelHandle(Cnc.JobSetup.MachineGroupSetup.Observable.IStockModelReference* target)
    {
        StandardLayouts.NativeStockModelHandleRecord* storage = (StandardLayouts.NativeStockModelHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeStockModelHandleRecord* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            // True only when ConstructNativeRecord threw; the storage is then handed back to
            // delete with the same 16-byte size, and the exception continues out of the
            // constructor.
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

    /// <summary>
    /// Shares its body with DestroyWrapper; pPtr is passed by reference so DestroyNativeRecord can
    /// reset the field it frees.
    /// </summary>
    private unsafe void FinalizeWrapper()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class NativeModelObserverHandle
{
    /// <summary>
    /// Same pattern over an observer target: allocate, construct inside try, free on a throw, store
    /// on success.
    /// </summary>
    public unsafe NativeModelObserverHandle(global::NativeObserverTarget* target)
    {
        StandardLayouts.NativeModelObserverHandleRecord* storage = (StandardLayouts.NativeModelObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeModelObserverHandleRecord* record;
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
