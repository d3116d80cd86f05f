/*
 * Holds a pointer to a native observer record and offers only reset and disposal.
 * NativeEditableViewModelBase keeps one as its model observer and disposes it before its native
 * model handle.
 */
namespace ManagedUI.Interop
{
    using System;

    public sealed partial class NativeObserverHandle2 : global::System.IDisposable
    {
        private unsafe global::StandardLayouts.MaterialReferenceObserverRecord* pPtr;

        public unsafe void reset()
        {
            // Passes the record to ResetNativeObserverHandle2 and keeps this handle alive until
            // the call returns.
            global::Module1.ResetNativeObserverHandle2(this.pPtr);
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
            // Explicit disposal suppresses the finalizer so the record is not finalized after
            // being destroyed.
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
