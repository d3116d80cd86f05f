//---------------------------------------------------------------------------
// File: NativePointerHandles.cs
// Contents: Managed holders of the native shared pointers used by the SafetyZone view models.
//---------------------------------------------------------------------------

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#region class ShapeTypeHandle
public sealed partial class ShapeTypeHandle : IDisposable
{
    /// <summary>
    /// Points to the native record that holds the shared pointer. Its first pointer-sized slot is
    /// read as the wrapped interface pointer.
    /// </summary>
    private unsafe StandardLayouts.ShapeTypeHandleRecord* pPtr;

    /// <summary>
    /// The finalizer path only calls FinalizeNative. An explicit Dispose suppresses it, so the
    /// native cleanup runs on one path only.
    /// </summary>
    ~ShapeTypeHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// Reads the pointer stored at the start of the record; it does not return the record's own
    /// address.
    /// </summary>
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* GetShapeTypePointer()
    {
        var pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType**)pPtr;
        // Keeps this holder reachable until the read is done, so the finalizer cannot free the
        // record in the middle of the dereference.
        GC.KeepAlive(this);
        return pointer;
    }

    /// <summary>
    /// Returns the same pointer as GetShapeTypePointer. EditableValueBase2 uses the ValueListHandle
    /// version of this method to detach lists before reset.
    /// </summary>
    [SpecialName]
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* op_MemberSelection()
    {
        var pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType**)pPtr;
        GC.KeepAlive(this);
        return pointer;
    }

    /// <summary>
    /// Hands the record to NativeMethods.ResetShapeTypePointer. The holder object stays usable and
    /// still needs Dispose afterwards.
    /// </summary>
    public unsafe void reset()
    {
        NativeMethods.ResetShapeTypePointer(pPtr);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The disposing flag picks the teardown: DestroyNative on explicit Dispose, FinalizeNative
    /// from the finalizer.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    /// <summary>
    /// Runs DestroyNative and then removes the object from the finalization queue, so
    /// FinalizeNative is not called later on the same record.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Without this call, the finalizer would run a second cleanup on a record that was already
        // destroyed.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class ShapeTypeHandle

#region class NativeObserverHandle2
public sealed partial class NativeObserverHandle2 : IDisposable
{
    /// <summary>
    /// This observer holder has no pointer accessor, only reset and Dispose. ShapeTypeViewModelBase
    /// only ever disposes it.
    /// </summary>
    private unsafe StandardLayouts.NativeObserverHandle2Record* pPtr;

    ~NativeObserverHandle2()
    {
        Dispose(false);
    }

    public unsafe void reset()
    {
        NativeMethods.ResetObserverPointer(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class NativeObserverHandle2

#region class ValueListHandle
public sealed partial class ValueListHandle : IDisposable
{
    /// <summary>
    /// ValueList records for EditableValueBase2. op_MemberSelection feeds
    /// NativeMethods.DetachValueList before reset.
    /// </summary>
    private unsafe StandardLayouts.ValueListHandleRecord* pPtr;

    ~ValueListHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// Dereferences the record's first slot as a ValueList pointer, with the same keep-alive rule
    /// as the other accessors.
    /// </summary>
    [SpecialName]
    public unsafe ManagedUI.Interop.ValueList* op_MemberSelection()
    {
        var pointer = *(ManagedUI.Interop.ValueList**)pPtr;
        GC.KeepAlive(this);
        return pointer;
    }

    public unsafe void reset()
    {
        NativeMethods.ResetValueListPointer(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class ValueListHandle

#region class RotationAxisHandle
public sealed partial class RotationAxisHandle : IDisposable
{
    /// <summary>
    /// Same layout and dispose pattern as ShapeTypeHandle, but for the rotation-axis interface read
    /// by RotationAxisViewModelBase.RawNativeModel.
    /// </summary>
    private unsafe StandardLayouts.RotationAxisHandleRecord* pPtr;

    ~RotationAxisHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// Identical to op_MemberSelection below. Both return the stored interface pointer, not the
    /// record address.
    /// </summary>
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* GetRotationAxisPointer()
    {
        var pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis**)pPtr;
        GC.KeepAlive(this);
        return pointer;
    }

    [SpecialName]
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* op_MemberSelection()
    {
        var pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis**)pPtr;
        GC.KeepAlive(this);
        return pointer;
    }

    public unsafe void reset()
    {
        NativeMethods.ResetRotationAxisPointer(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class RotationAxisHandle

#region class RotationObserverHandle
public sealed partial class RotationObserverHandle : IDisposable
{
    /// <summary>
    /// Like NativeObserverHandle2, it offers only reset and Dispose. RotationAxisViewModelBase
    /// disposes it before its native model handle.
    /// </summary>
    private unsafe StandardLayouts.RotationObserverHandleRecord* pPtr;

    ~RotationObserverHandle()
    {
        Dispose(false);
    }

    public unsafe void reset()
    {
        NativeMethods.ResetRotationObserverPointer(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class RotationObserverHandle

#region class ValueGroupHandle
public sealed partial class ValueGroupHandle : IDisposable
{
    /// <summary>
    /// Same holder pattern for a ValueGroup pointer, with its own native reset function.
    /// </summary>
    private unsafe StandardLayouts.ValueGroupHandleRecord* pPtr;

    ~ValueGroupHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// Reads the ValueGroup pointer stored in the record, keeping this holder alive until the read
    /// is done.
    /// </summary>
    [SpecialName]
    public unsafe ManagedUI.Interop.ValueGroup* op_MemberSelection()
    {
        var pointer = *(ManagedUI.Interop.ValueGroup**)pPtr;
        GC.KeepAlive(this);
        return pointer;
    }

    public unsafe void reset()
    {
        NativeMethods.ResetValueGroupPointer(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DestroyNative();
        }
        else
        {
            FinalizeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
#endregion // class ValueGroupHandle
