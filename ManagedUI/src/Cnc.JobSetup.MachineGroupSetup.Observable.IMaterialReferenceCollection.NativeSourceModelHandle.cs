/*
 * Owns a 16-byte native record that wraps a NativeSourceModel pointer. The constructor allocates
 * the record with Module1.@new and builds it around the target through
 * ConstructNativeSourceModelHandle. If construction throws, it frees the buffer. get reads the
 * model pointer from the record's first slot, and reset passes the record to
 * ResetNativeSourceModelHandle. Dispose(true) destroys the native pointer, while the finalizer
 * path calls FinalizeNativePointer.
 */
using System;

public sealed partial class NativeSourceModelHandle : global::System.IDisposable
{
    private unsafe global::StandardLayouts.NativeSourceModelHandleRecord* pPtr;

    public unsafe global::StandardLayouts.NativeSourceModel* get()
    {
        global::StandardLayouts.NativeSourceModel* result;
        // Reads the first pointer-sized slot of the record, so it needs a constructed, non-null
        // pPtr.
        result = *(global::StandardLayouts.NativeSourceModel**)this.pPtr;
        global::System.GC.KeepAlive(this);
        return result;
    }

    public unsafe void reset()
    {
        Module1.ResetNativeSourceModelHandle(this.pPtr);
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
        // Suppressing finalization keeps FinalizeNativePointer from running after
        // DestroyNativePointer has already run.
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
    }

    public unsafe NativeSourceModelHandle(global::StandardLayouts.NativeSourceModel* target)
    {
        global::StandardLayouts.NativeSourceModelHandleRecord* buffer;
        // The 16-byte size must stay in step with the delete call in the finally block below.
        buffer = (global::StandardLayouts.NativeSourceModelHandleRecord*)Module1.@new(16uL);
        bool constructed;
        constructed = false;
        global::StandardLayouts.NativeSourceModelHandleRecord* value;
        try
        {
            // When @new returns null, no construction is attempted and value, and so pPtr, is set
            // to null.
            if (buffer != null)
            {
                value = Module1.ConstructNativeSourceModelHandle(buffer, target);
            }
            else
            {
                value = null;
            }
            // This is set only after the construct call returns, so the finally block can tell a
            // normal exit from an exception.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // Runs only when ConstructNativeSourceModelHandle threw; the size passed here must
                // match the 16 bytes allocated above.
                Module1.delete(buffer, 16uL);
            }
        }
        // Stores the pointer returned by ConstructNativeSourceModelHandle, not the raw buffer.
        this.pPtr = value;
    }
}
