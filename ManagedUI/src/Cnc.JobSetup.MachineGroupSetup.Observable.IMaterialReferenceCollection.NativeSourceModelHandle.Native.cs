// Native half of the handles in Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReferenceCollect
// ion.NativeSourceModelHandle.cs: the constructor over the target, and the destroy and finalize
// pair, which both reset and free the record.

public sealed partial class NativeSourceModelHandle
{
    private unsafe void DestroyNativePointer()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNativePointer()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
