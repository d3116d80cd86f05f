// Native half of the handles in NativePointerHandles.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class ShapeTypeHandle
{
    /// <summary>
    /// The constructor reserves 16 bytes with Module1.@new, builds the record in them over target,
    /// and stores the result in pPtr. The block is deleted with the same size only if the build
    /// throws.
    /// </summary>
    public unsafe ShapeTypeHandle(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* target)
    {
        StandardLayouts.ShapeTypeHandleRecord* storage = (StandardLayouts.ShapeTypeHandleRecord*)Module1.@new(16ul);
        // constructed is the only signal the finally has: it stays false when
        // ConstructNativeRecord throws, and the exception keeps propagating after the delete.
        bool constructed = false;
        StandardLayouts.ShapeTypeHandleRecord* record;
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
        // Reached only on success, so pPtr never holds the address of a record whose construction
        // failed.
        pPtr = record;
    }

    /// <summary>
    /// DestroyNative and FinalizeNative have identical bodies. Passing pPtr by ref lets
    /// DestroyNativeRecord change the field itself, which is what a second call then sees.
    /// </summary>
    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class NativeObserverHandle2
{
    /// <summary>
    /// NativeMaterialCollection builds one of these over the observer that
    /// NativeBridge.ObserveCollection returns, and calls reset and then Dispose on it during
    /// teardown. NativeMethods.ResetObserverPointer takes its record type.
    /// </summary>
    public unsafe NativeObserverHandle2(global::NativeObserverTarget* target)
    {
        StandardLayouts.NativeObserverHandle2Record* storage = (StandardLayouts.NativeObserverHandle2Record*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.NativeObserverHandle2Record* record;
        try
        {
            record = Module1.ConstructNativeRecord(storage, target);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // On failure the block goes back with the same 16-byte size it was allocated with.
                Module1.delete(storage, 16ul);
            }
        }
        pPtr = record;
    }

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class ValueListHandle
{
    /// <summary>
    /// Takes the same ManagedUI.Interop.ValueList type that NativeMethods.DetachValueList accepts,
    /// and NativeMethods.ResetValueListPointer takes the record type built here.
    /// </summary>
    public unsafe ValueListHandle(ManagedUI.Interop.ValueList* target)
    {
        StandardLayouts.ValueListHandleRecord* storage = (StandardLayouts.ValueListHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.ValueListHandleRecord* record;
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

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class RotationAxisHandle
{
    /// <summary>
    /// The rotation axis and rotation observer handles follow the same order: allocate, construct,
    /// then free on throw. Only the target and record types change.
    /// </summary>
    public unsafe RotationAxisHandle(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* target)
    {
        StandardLayouts.RotationAxisHandleRecord* storage = (StandardLayouts.RotationAxisHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.RotationAxisHandleRecord* record;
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

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class RotationObserverHandle
{
    /// <summary>
    /// Takes a NativeObserverTarget like the other observer handles, not a host interface pointer.
    /// </summary>
    public unsafe RotationObserverHandle(global::NativeObserverTarget* target)
    {
        StandardLayouts.RotationObserverHandleRecord* storage = (StandardLayouts.RotationObserverHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.RotationObserverHandleRecord* record;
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

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}

public sealed partial class ValueGroupHandle
{
    /// <summary>
    /// Pairs with NativeMethods.ResetValueGroupPointer, which takes the ValueGroupHandleRecord this
    /// constructor builds.
    /// </summary>
    public unsafe ValueGroupHandle(ManagedUI.Interop.ValueGroup* target)
    {
        StandardLayouts.ValueGroupHandleRecord* storage = (StandardLayouts.ValueGroupHandleRecord*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.ValueGroupHandleRecord* record;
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

    private unsafe void DestroyNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }

    /// <summary>
    /// As in each class here, finalization frees the record through the same call as explicit
    /// destruction.
    /// </summary>
    private unsafe void FinalizeNative()
    {
        Module1.DestroyNativeRecord(ref pPtr);
    }
}
