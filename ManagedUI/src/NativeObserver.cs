/*
 * Holds a pointer to a native observer record whose first pointer-sized field is a NativeItem
 * pointer, read the same way by GetPointer and op_MemberSelection. ObservableModelCollection uses
 * it to detach its native item, to check for a null pointer before raising collection changes, and
 * to reset and dispose it during teardown.
 */
using System;
using System.Runtime.ExceptionServices;

using ManagedUI.Interop;
using StandardLayouts;

public sealed partial class NativeObserver : IDisposable
{
   private unsafe NativeObserverRecord* pPtr;

   public unsafe NativeItem* GetPointer()
   {
      NativeItem* pointer = *(NativeItem**)pPtr;
      GC.KeepAlive(this);
      return pointer;
   }

   public unsafe NativeItem* op_MemberSelection()
   {
      NativeItem* pointer = *(NativeItem**)pPtr;
      GC.KeepAlive(this);
      return pointer;
   }

   public unsafe void reset()
   {
      Module1.ResetNativeObserver(pPtr);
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

   ~NativeObserver()
   {
      Dispose(false);
   }
}
