// Native half of the handles in
// Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.Observer.NativeValuesHandle.cs: the
// constructor over the target, and the destroy and finalize pair, which both reset and free the
// record.

namespace ManagedUI.Interop
{
    public sealed partial class NativeValuesHandle
    {
        public unsafe NativeValuesHandle(global::ManagedUI.Interop.NativeListSourcesModel* target)
        {
            global::StandardLayouts.NativeValuesHandleRecord* storage = (global::StandardLayouts.NativeValuesHandleRecord*)Module1.@new(16ul);
            bool constructed = false;
            global::StandardLayouts.NativeValuesHandleRecord* record;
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
