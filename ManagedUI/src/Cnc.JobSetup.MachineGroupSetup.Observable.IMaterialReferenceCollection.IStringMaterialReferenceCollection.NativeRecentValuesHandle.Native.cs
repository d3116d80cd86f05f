// Native half of the handles in Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReferenceCollect
// ion.IStringMaterialReferenceCollection.NativeRecentValuesHandle.cs: the constructor over the
// target, and the destroy and finalize pair, which both reset and free the record.

public sealed partial class NativeRecentValuesHandle
{
    public unsafe NativeRecentValuesHandle(global::ManagedUI.Interop.NativeRecentValuesModel* target)
    {
        global::StandardLayouts.NativeRecentValuesHandleRecord* storage = (global::StandardLayouts.NativeRecentValuesHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        global::StandardLayouts.NativeRecentValuesHandleRecord* record;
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

    private unsafe void DestroyNativePointer()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNativePointer()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
