/*
 * Holds a native record whose first pointer-sized slot refers to an editable rectangular stock
 * anchor. GetNativeAnchor and op_MemberSelection both read that same pointer, reset hands the
 * record to native code, and Dispose either releases the handle or takes the finalizer path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using StandardLayouts;
using IEditableRectangularStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType;

public sealed partial class RectangularAnchorObserver : IDisposable
{
  private unsafe RectangularAnchorObserverRecord* pPtr;

  public unsafe IEditableRectangularStockAnchorType* GetNativeAnchor()
  {
    // Dereferences the record once to get the stored anchor pointer, read fresh on every call.
    IEditableRectangularStockAnchorType* anchor = *(IEditableRectangularStockAnchorType**)pPtr;
    GC.KeepAlive(this);
    return anchor;
  }

  public unsafe IEditableRectangularStockAnchorType* op_MemberSelection()
  {
    // Identical read to GetNativeAnchor; both return the same pointer.
    IEditableRectangularStockAnchorType* anchor = *(IEditableRectangularStockAnchorType**)pPtr;
    GC.KeepAlive(this);
    return anchor;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetRectangularAnchorHandle(pPtr);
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
