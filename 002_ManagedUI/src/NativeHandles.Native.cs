// Native half of the handles in NativeHandles.cs: the constructor over the target, and the destroy
// and finalize pair, which both reset and free the record.

public sealed partial class NativeMasterModelHandle {
   public unsafe NativeMasterModelHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* target) {
      global::StandardLayouts.NativeMasterModel* storage = (global::StandardLayouts.NativeMasterModel*)Module1.@new(16ul);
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
      pPtr = record;
   }

   private unsafe void DestroyPointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizePointer() {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}

public sealed partial class NativeMasterModelObserverHandle {
   public unsafe NativeMasterModelObserverHandle(global::NativeObserverTarget* target) {
      global::StandardLayouts.OpaqueRecord1670* storage = (global::StandardLayouts.OpaqueRecord1670*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.OpaqueRecord1670* record;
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
   public unsafe NativeStockReferenceHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* target) {
      global::StandardLayouts.OpaqueRecord1609* storage = (global::StandardLayouts.OpaqueRecord1609*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.OpaqueRecord1609* record;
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
      global::StandardLayouts.OpaqueRecord1687* storage = (global::StandardLayouts.OpaqueRecord1687*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.OpaqueRecord1687* record;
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
   public unsafe NativeStockSetupHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* target) {
      global::StandardLayouts.OpaqueRecord1614* storage = (global::StandardLayouts.OpaqueRecord1614*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.OpaqueRecord1614* record;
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
   public unsafe NativeStockSetupObserverHandle(global::NativeObserverTarget* target) {
      global::StandardLayouts.OpaqueRecord1692* storage = (global::StandardLayouts.OpaqueRecord1692*)Module1.@new(16ul);
      bool constructed = false;
      global::StandardLayouts.OpaqueRecord1692* record;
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
