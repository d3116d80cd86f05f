// Native half of the handles in NativeHandles.cs: the constructor over the target, and the destroy
// and finalize pair, which both reset and free the record.

public sealed partial class NativeMasterModelHandle {
   /// <summary>
   /// The constructor allocates storage first, then builds the record in it over target. The
   /// storage is freed here only when that build throws; on success, pPtr owns the record.
   /// </summary>
   public unsafe NativeMasterModelHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* target) {
      // The same byte count goes to @new here and to delete below, so the free matches the
      // allocation.
      global::StandardLayouts.NativeMasterModel* storage = (global::StandardLayouts.NativeMasterModel*)Module1.@new(16ul);
      // constructed turns true only after ConstructNativeRecord returns, so the finally can tell a
      // thrown exception from a normal exit without catching it. The exception still propagates to
      // the caller.
      bool constructed = false;
      global::StandardLayouts.NativeMasterModel* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      // Assigned only after the finally, so a failed construction leaves pPtr unset and the new
      // expression never yields an object.
      pPtr = record;
   }

   /// <summary>
   /// DestroyPointer and FinalizePointer make the identical call, so either path can free the
   /// record. pPtr goes by ref so Module1 can write back to the field, and the later of the two
   /// calls sees whatever the first left there.
   /// </summary>
   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeMasterModelObserverHandle {
   /// <summary>
   /// Observer handles take a NativeObserverTarget rather than a host interface pointer. The
   /// allocation and cleanup steps match the master model handle above.
   /// </summary>
   public unsafe NativeMasterModelObserverHandle(global::NativeObserverTarget* target) {
      global::StandardLayouts.NativeMasterModelObserverHandleRecord* storage = (global::StandardLayouts.NativeMasterModelObserverHandleRecord*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.NativeMasterModelObserverHandleRecord* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeStockReferenceHandle {
   /// <summary>
   /// Wraps an IStockReference in its own record type; only the types differ from
   /// NativeMasterModelHandle.
   /// </summary>
   public unsafe NativeStockReferenceHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* target) {
      global::StandardLayouts.NativeStockReferenceHandleRecord* storage = (global::StandardLayouts.NativeStockReferenceHandleRecord*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.NativeStockReferenceHandleRecord* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeStockReferenceObserverHandle {
   public unsafe NativeStockReferenceObserverHandle(global::NativeObserverTarget* target) {
      global::StandardLayouts.NativeStockReferenceObserverHandleRecord* storage = (global::StandardLayouts.NativeStockReferenceObserverHandleRecord*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.NativeStockReferenceObserverHandleRecord* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeStockSetupHandle {
   /// <summary>
   /// If ConstructNativeRecord throws, the block is deleted and the exception leaves the
   /// constructor with nothing stored in pPtr.
   /// </summary>
   public unsafe NativeStockSetupHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* target) {
      global::StandardLayouts.NativeStockSetupHandleRecord* storage = (global::StandardLayouts.NativeStockSetupHandleRecord*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.NativeStockSetupHandleRecord* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeStockSetupObserverHandle {
   /// <summary>
   /// Each handle class here owns one record reached through pPtr, and NativeModule has a matching
   /// Reset function for each of these six record types.
   /// </summary>
   public unsafe NativeStockSetupObserverHandle(global::NativeObserverTarget* target) {
      global::StandardLayouts.NativeStockSetupObserverHandleRecord* storage = (global::StandardLayouts.NativeStockSetupObserverHandleRecord*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.NativeStockSetupObserverHandleRecord* record;
      try {
         record = Module1.ConstructNativeRecord(storage, target);
         constructed = true;
      }
      finally {
         if (!constructed) {
            Module1.delete(storage, 16ul);
         }
      }
      pPtr = record;
   }

   /// <summary>
   /// The bodies are identical to FinalizePointer's; both hand the same field to
   /// DestroyNativeRecord.
   /// </summary>
   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}
