/*
 * Holds a native record whose first pointer-sized slot refers to an editable arrow value.
 * GetNativeValue and op_MemberSelection both read that same pointer, reset hands the record to
 * native code, and Dispose releases the handle or takes the finalizer path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using StandardLayouts;
using IEditableArrowValueType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableArrowValueType;

public sealed partial class ArrowValueObserver : IDisposable
{
  private unsafe ArrowValueObserverRecord* pPtr;

  public unsafe IEditableArrowValueType* GetNativeValue()
  {
    // Dereferences the record once; the result is the stored value pointer, read fresh on each
    // call.
    IEditableArrowValueType* value = *(IEditableArrowValueType**)pPtr;
    GC.KeepAlive(this);
    return value;
  }

  public unsafe IEditableArrowValueType* op_MemberSelection()
  {
    // Same read as GetNativeValue, so both return an identical pointer.
    IEditableArrowValueType* value = *(IEditableArrowValueType**)pPtr;
    GC.KeepAlive(this);
    return value;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetArrowValueHandle(pPtr);
    GC.KeepAlive(this);
  }

  [HandleProcessCorruptedStateExceptions]
  protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
      this.ReleaseHandle();
    else
      this.FinalizeHandle();
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
