/*
 * Holds a pointer to a native record whose first slot stores a NativeRecentValuesModel pointer.
 * get and op_MemberSelection both read that slot. reset hands the record to
 * Module1.ResetNativeRecentValuesHandle. Dispose(true) destroys the native pointer and
 * Dispose(false) finalizes it.
 */
using System;

public sealed partial class NativeRecentValuesHandle : global::System.IDisposable
{
    private unsafe global::StandardLayouts.NativeRecentValuesHandleRecord* pPtr;

    public unsafe global::ManagedUI.Interop.NativeRecentValuesModel* get()
    {
        global::ManagedUI.Interop.NativeRecentValuesModel* result;
        // Treats pPtr as a pointer to a pointer and reads the model pointer stored at the start of
        // the record, so pPtr must be non-null here.
        result = *(global::ManagedUI.Interop.NativeRecentValuesModel**)this.pPtr;
        // Keeps this handle reachable until the read has finished, so it cannot be collected while
        // its record is still in use.
        global::System.GC.KeepAlive(this);
        return result;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe global::ManagedUI.Interop.NativeRecentValuesModel* op_MemberSelection()
    {
        global::ManagedUI.Interop.NativeRecentValuesModel* result;
        // Same read as get, under the member-selection name used by callers such as
        // DetachListSourcesModel.
        result = *(global::ManagedUI.Interop.NativeRecentValuesModel**)this.pPtr;
        global::System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Releases the held recent-values model through ResetNativeRecentValuesHandle; use the model
    /// pointer again only after a new model is stored.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetNativeRecentValuesHandle(this.pPtr);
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
        // After explicit disposal the finalizer is suppressed, so the FinalizeNativePointer path
        // does not run for this handle later.
        global::System.GC.SuppressFinalize(this);
        global::System.GC.KeepAlive(this);
    }
}
