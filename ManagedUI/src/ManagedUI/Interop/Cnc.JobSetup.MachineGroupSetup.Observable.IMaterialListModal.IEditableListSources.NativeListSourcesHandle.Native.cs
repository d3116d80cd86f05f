// Native half of the handles in Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEdita
// bleListSources.NativeListSourcesHandle.cs: the constructor over the target, and the destroy and
// finalize pair, which both reset and free the record.

namespace ManagedUI.Interop
{
    public sealed partial class NativeListSourcesHandle
    {
        public unsafe NativeListSourcesHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* target)
        {
            global::StandardLayouts.NativeListSourcesBuffer* storage = (global::StandardLayouts.NativeListSourcesBuffer*)Module1.@new(16ul);
            bool constructed = false;
            global::StandardLayouts.NativeListSourcesBuffer* record;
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
