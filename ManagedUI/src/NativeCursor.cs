/*
 * Owns a 16-byte native cursor record that is allocated through Module1 and built from a handle;
 * GetPointer returns the record's first pointer-sized field. If construction throws, the storage
 * is freed with the same byte count before the exception propagates. If allocation returns null,
 * construction is skipped and the record stays null. Explicit disposal runs Destroy; the finalizer
 * runs only FinalizeNative.
 */
using System;
using System.Runtime.ExceptionServices;

using StandardLayouts;

public sealed partial class NativeCursor : IDisposable
{
   private unsafe NativeCursorRecord* pPtr;

   public unsafe NativeCursor(NativeCursorHandle* handle)
   {
      NativeCursorRecord* storage = (NativeCursorRecord*)Module1.@new(16ul);
      bool constructed = false;
      NativeCursorRecord* record;
      try {
         record = storage != null ? Module1.ConstructNativeCursor(storage, handle) : null;
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   public unsafe NativeCursorHandle* GetPointer()
   {
      NativeCursorHandle* pointer = *(NativeCursorHandle**)pPtr;
      GC.KeepAlive(this);
      return pointer;
   }

   public unsafe void reset()
   {
      Module1.ResetNativeCursor(pPtr);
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

   ~NativeCursor()
   {
      Dispose(false);
   }
}
