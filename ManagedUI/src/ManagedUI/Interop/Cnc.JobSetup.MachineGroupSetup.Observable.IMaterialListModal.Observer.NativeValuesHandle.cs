/*
 * Holds a pointer to a native record whose first slot stores a NativeListSourcesModel pointer.
 * EditableValueViewModelBase2 keeps two of these as observers. It passes each model from
 * op_MemberSelection to DetachListSourcesModel before calling reset.
 */
namespace ManagedUI.Interop
{
    using System;

    public sealed partial class NativeValuesHandle : global::System.IDisposable
    {
        private unsafe global::StandardLayouts.NativeValuesHandleRecord* pPtr;

        [global::System.Runtime.CompilerServices.SpecialName]
        public unsafe global::ManagedUI.Interop.NativeListSourcesModel* op_MemberSelection()
        {
            global::ManagedUI.Interop.NativeListSourcesModel* result;
            // Returns the model pointer stored at the start of the record, and needs a non-null
            // pPtr.
            result = *(global::ManagedUI.Interop.NativeListSourcesModel**)this.pPtr;
            global::System.GC.KeepAlive(this);
            return result;
        }

        public unsafe void reset()
        {
            // Callers must read the model before this call if they still need it, because reset
            // hands the record to ResetNativeValuesHandle.
            global::Module1.ResetNativeValuesHandle(this.pPtr);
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
            // Explicit disposal suppresses the later FinalizeNativePointer path.
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
