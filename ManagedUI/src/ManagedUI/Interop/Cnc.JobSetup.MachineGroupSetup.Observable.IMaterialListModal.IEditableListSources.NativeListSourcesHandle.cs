/*
 * Holds a pointer to a native buffer whose first slot stores an IEditableListSources pointer. get
 * and op_MemberSelection read that slot, and NativeEditableViewModelBase exposes it as
 * RawNativeModel. reset passes the buffer to ResetNativeListSourcesHandle. Dispose(true) destroys
 * the native pointer and Dispose(false) finalizes it.
 */
namespace ManagedUI.Interop
{
    using System;

    public sealed partial class NativeListSourcesHandle : global::System.IDisposable
    {
        private unsafe global::StandardLayouts.NativeListSourcesBuffer* pPtr;

        public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* get()
        {
            global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* result;
            // Reinterprets the buffer as a pointer to the model pointer and returns what is stored
            // at its start.
            result = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources**)this.pPtr;
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* op_MemberSelection()
        {
            global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* result;
            // Identical read to get, offered under the member-selection name.
            result = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources**)this.pPtr;
            global::System.GC.KeepAlive(this);
            return result;
        }

        public unsafe void reset()
        {
            // After reset, the pointer read by get is whatever ResetNativeListSourcesHandle leaves
            // in the first slot.
            global::Module1.ResetNativeListSourcesHandle(this.pPtr);
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DestroyNativePointer();
            }
            else
            {
                this.FinalizeNativePointer();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize follows explicit disposal so FinalizeNativePointer is not reached
            // later.
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
