/*
 * Wraps a native anchor-set observer record; reset passes that record to native code, and Dispose
 * releases the handle directly or, when not disposing, takes the finalizer path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using StandardLayouts;

public sealed partial class RectangularAnchorSetObserver : IDisposable
{
  private unsafe RectangularAnchorSetObserverRecord* pPtr;

  public unsafe void reset()
  {
    NativeMethods.ResetRectangularAnchorSetHandle(pPtr);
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
    // SuppressFinalize follows the explicit release, so the runtime does not also finalize this
    // object afterwards.
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
  }
}
