/*
 * Holds a native record whose first pointer-sized slot refers to an observable list.
 * op_MemberSelection reads that list pointer out, reset hands the record to native code, and
 * Dispose releases the handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;
using StandardLayouts;

public sealed partial class ObservableListObserver : IDisposable
{
  private unsafe ObservableListObserverRecord* pPtr;

  public unsafe ObservableListNative* op_MemberSelection()
  {
    // Reads the record as a pointer to a list pointer and returns that stored list pointer.
    ObservableListNative* list = *(ObservableListNative**)pPtr;
    GC.KeepAlive(this);
    return list;
  }

  public unsafe void reset()
  {
    NativeMethods.ResetObservableListHandle(pPtr);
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
