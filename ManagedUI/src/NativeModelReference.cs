/*
 * Holds a pointer to a native record whose first pointer-sized field is the IMasterModelReference
 * pointer; GetPointer and op_MemberSelection both read that field and return the same value. reset
 * goes through Module1.ResetNativeModelReference. Dispose(true) runs Destroy, the finalizer runs
 * only FinalizeNative, and Dispose suppresses the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;

using StandardLayouts;

public sealed partial class NativeModelReference : IDisposable
{
   private unsafe NativeModelHandle* pPtr;

   public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* GetPointer()
   {
      Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference**)pPtr;
      // Keeps this wrapper reachable, so its finalizer cannot run before the read completes.
      GC.KeepAlive(this);
      return pointer;
   }

   public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* op_MemberSelection()
   {
      Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* pointer = *(Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference**)pPtr;
      GC.KeepAlive(this);
      return pointer;
   }

   public unsafe void reset()
   {
      Module1.ResetNativeModelReference(pPtr);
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

   ~NativeModelReference()
   {
      Dispose(false);
   }
}
