// Native half of the handles in NativePointerHandles.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class ShapeTypeHandle
{
    public unsafe ShapeTypeHandle(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* target)
    {
        StandardLayouts.OpaqueRecord1602* storage = (StandardLayouts.OpaqueRecord1602*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1602* record;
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

public sealed partial class NativeObserverHandle2
{
    public unsafe NativeObserverHandle2(global::NativeObserverTarget* target)
    {
        StandardLayouts.OpaqueRecord1680* storage = (StandardLayouts.OpaqueRecord1680*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1680* record;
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

public sealed partial class ValueListHandle
{
    public unsafe ValueListHandle(ManagedUI.Interop.ValueList* target)
    {
        StandardLayouts.OpaqueRecord1656* storage = (StandardLayouts.OpaqueRecord1656*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1656* record;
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
    public unsafe RotationAxisHandle(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* target)
    {
        StandardLayouts.OpaqueRecord1601* storage = (StandardLayouts.OpaqueRecord1601*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1601* record;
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
    public unsafe RotationObserverHandle(global::NativeObserverTarget* target)
    {
        StandardLayouts.OpaqueRecord1679* storage = (StandardLayouts.OpaqueRecord1679*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1679* record;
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
    public unsafe ValueGroupHandle(ManagedUI.Interop.ValueGroup* target)
    {
        StandardLayouts.OpaqueRecord1655* storage = (StandardLayouts.OpaqueRecord1655*)Module1.@new(16ul);
        bool constructed = false;
        StandardLayouts.OpaqueRecord1655* record;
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
