sealed public unsafe partial class NativeHandle : System.IDisposable
{
    /// <summary>
    /// Points to a native block of 16 bytes whose first field holds the wrapped NativeSourceHandle
    /// pointer.
    /// </summary>
    private StandardLayouts.NativeHandleRecord* pPtr;

    /// <summary>
    /// Returns a pointer to the wrapped native instance.
    /// </summary>
    public StandardLayouts.NativeSourceHandle* GetNativePointer()
    {
        // Dereferences pPtr without checking it. pPtr is null when the allocation in the
        // constructor returned null.
        StandardLayouts.NativeSourceHandle* result = *(StandardLayouts.NativeSourceHandle**)pPtr;
        System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Resets the wrapped native instance.
    /// </summary>
    public void reset()
    {
        // Clears the wrapped pointer, after which GetNativePointer returns null. This handle's own
        // allocation is still held until Dispose.
        Module1.ResetNativeHandle(pPtr);
        System.GC.KeepAlive(this);
    }

    #region IDisposable Support

    /// <summary>
    /// Both paths end in helpers that live elsewhere in the partial class. The finalizer path calls
    /// FinalizeWrapper instead of DestroyWrapper.
    /// </summary>
    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyWrapper();
        }
        else
        {
            FinalizeWrapper();
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool) above.
        Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
    #endregion

    /// <summary>
    /// Creates a wrapper around the specified native instance.
    /// </summary>
    /// <param name="target">A pointer to the <see cref="StandardLayouts.NativeSourceHandle"/> instance to wrap.</param>
    public NativeHandle(StandardLayouts.NativeSourceHandle* target)
    {
        // Allocates the 16-byte storage and constructs the native handle in place inside it.
        StandardLayouts.NativeHandleRecord* storage = (StandardLayouts.NativeHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeHandleRecord* wrapper;
        // If ConstructNativeHandle throws, constructed stays false and the storage is freed in the
        // finally block. On success the storage is owned by this handle.
        try
        {
            // A failed allocation gives a null wrapper without throwing, which leaves pPtr null.
            wrapper = storage != null ? Module1.ConstructNativeHandle(storage, target) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(storage, 16ul);
            }
        }

        pPtr = wrapper;
    }
}

sealed public unsafe partial class NativeObserverHandle3 : System.IDisposable
{
    /// <summary>
    /// Native block whose first field holds the NativeObservableTarget pointer.
    /// </summary>
    private StandardLayouts.NativeObserverHandle3Record* pPtr;

    /// <summary>
    /// Returns a pointer to the wrapped collection observer.
    /// </summary>
    public ManagedUI.Interop.NativeObservableTarget* GetNativePointer()
    {
        ManagedUI.Interop.NativeObservableTarget* result = *(ManagedUI.Interop.NativeObservableTarget**)pPtr;
        System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Returns a pointer to the wrapped collection observer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ManagedUI.Interop.NativeObservableTarget* op_MemberSelection()
    {
        ManagedUI.Interop.NativeObservableTarget* result = *(ManagedUI.Interop.NativeObservableTarget**)pPtr;
        System.GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Resets the wrapped collection observer.
    /// </summary>
    public void reset()
    {
        Module1.ResetObserverHandle(pPtr);
        System.GC.KeepAlive(this);
    }

    #region IDisposable Support

    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyWrapper();
        }
        else
        {
            FinalizeWrapper();
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool) above.
        Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
    #endregion
}
