/*
 * Wraps a native collection-observer record; reset passes that record to native code, and Dispose
 * either releases the handle directly or takes the finalizer path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using StandardLayouts;

public sealed partial class ArrowCollectionObserver : IDisposable
{
  private unsafe ArrowCollectionObserverRecord* pPtr;

  public unsafe void reset()
  {
    NativeMethods.ResetArrowCollectionHandle(pPtr);
    // Keeps this object reachable until the native reset returns, so its handle cannot be
    // finalized mid-call.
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
