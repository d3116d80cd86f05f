// Native half of the handles in Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IStrin
// gMaterialReferenceCollection.NativeObserverHandle2.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

namespace ManagedUI.Interop
{
    public sealed partial class NativeObserverHandle2
    {
        public unsafe NativeObserverHandle2(global::NativeObserverTarget* target)
        {
            global::StandardLayouts.MaterialReferenceObserverRecord* storage = (global::StandardLayouts.MaterialReferenceObserverRecord*)Module1.@new(16ul);
            bool constructed = false;
            global::StandardLayouts.MaterialReferenceObserverRecord* record;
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
}
