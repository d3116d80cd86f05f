/*
 * Holds a pointer to a native model observer record. reset passes it to
 * Module1.ResetNativeModelObserver, Dispose(true) runs Destroy, and the finalizer runs only
 * FinalizeNative; SuppressFinalize skips the finalizer once Dispose has run.
 */
using System;
using System.Runtime.ExceptionServices;

using StandardLayouts;

public sealed partial class NativeModelObserver : IDisposable
{
   private unsafe NativeModelObserverRecord* pPtr;

   public unsafe void reset()
   {
      Module1.ResetNativeModelObserver(pPtr);
      GC.KeepAlive(this);
   }

   [HandleProcessCorruptedStateExceptions]
   private void Dispose(bool disposing)
   {
      if (disposing) {
         Destroy();
      }
      else {
         FinalizeNative();
      }
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeModelObserver()
   {
      Dispose(false);
   }
}
