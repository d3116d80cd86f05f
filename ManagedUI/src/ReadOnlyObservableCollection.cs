/// <summary>
/// Owns the native record that holds the wrapping proxy of an observable collection.
/// </summary>
public sealed partial class WrappingHandle : System.IDisposable
{
    /// <summary>
    /// Native record allocated by the constructor; GetTarget reads its first pointer-sized field as
    /// the held block pointer.
    /// </summary>
    private unsafe StandardLayouts.WrappingHandleRecord* pPtr;

    /// <summary>
    /// Initializes a new instance of the <see cref="WrappingHandle"/> class.
    /// </summary>
    /// <param name="target">The native block to hold.</param>
    public unsafe WrappingHandle(StandardLayouts.NativeBlock* target)
    {
        // Raw native allocation for the record, freed with the same size if construction does not
        // complete.
        var memory = (StandardLayouts.WrappingHandleRecord*)Module1.@new(16ul);
        StandardLayouts.WrappingHandleRecord* record = null;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                record = Module1.ConstructWrappingRecord(memory, target);
            }
            // The flag is set only after ConstructWrappingRecord returns, so if that call throws,
            // the finally block frees the memory. If the allocation returned null, construction is
            // skipped and pPtr ends up null.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory, 16ul);
            }
        }
        pPtr = record;
    }

    ~WrappingHandle()
    {
        Dispose(false);
    }

    public unsafe StandardLayouts.NativeBlock* GetTarget()
    {
        return *(StandardLayouts.NativeBlock**)pPtr;
    }

    public unsafe void reset()
    {
        Module1.ResetWrappingRecord(pPtr);
        // Keeps the handle reachable until the native reset returns, so the finalizer cannot
        // overlap it.
        System.GC.KeepAlive(this);
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyOwned();
        }
        else
        {
            FinalizeOwned();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Owns the native record that observes the native collection.
/// </summary>
public sealed partial class CollectionObserverHandle : System.IDisposable
{
    private unsafe StandardLayouts.CollectionObserverHandleRecord* pPtr;

    ~CollectionObserverHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// GetNativeProxy and op_MemberSelection read the same first field of the observer record.
    /// </summary>
    public unsafe ManagedUI.Interop.CollectionProxyNative* GetNativeProxy()
    {
        return *(ManagedUI.Interop.CollectionProxyNative**)pPtr;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe ManagedUI.Interop.CollectionProxyNative* op_MemberSelection()
    {
        return *(ManagedUI.Interop.CollectionProxyNative**)pPtr;
    }

    public unsafe void reset()
    {
        Module1.ResetCollectionObserverRecord(pPtr);
        System.GC.KeepAlive(this);
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyOwned();
        }
        else
        {
            FinalizeOwned();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Prevents FinalizeOwned from running after DestroyOwned.
        System.GC.SuppressFinalize(this);
    }
}
