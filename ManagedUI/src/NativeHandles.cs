/*
 * Six sealed handle classes each own one unmanaged record pointer and free it through a two-path
 * dispose: an explicit Dispose calls DestroyPointer and suppresses finalization, while the
 * finalizer calls FinalizePointer. The three model handles also return the interface pointer
 * stored at the start of their record, through GetModel or the identical op_MemberSelection. Every
 * handle can pass its record to a matching NativeModule reset function. Each method ends with
 * GC.KeepAlive(this) so the handle cannot be finalized while its pointer is still in use.
 */
using System;
using System.Runtime.CompilerServices;

public sealed partial class NativeMasterModelHandle : global::System.IDisposable {
   /// <summary>
   /// Points at a record whose first pointer-sized slot holds the master model interface pointer,
   /// and must be valid whenever GetModel, op_MemberSelection or reset is called.
   /// </summary>
   private unsafe global::StandardLayouts.NativeMasterModel* pPtr;

   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* GetModel() {
      // Treats pPtr as a pointer to a pointer and reads that first slot; a null pPtr would fault
      // here rather than return null.
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel**)pPtr;
      // Keeps the handle reachable until the read completes, so its finalizer cannot free the
      // record in the middle of the dereference.
      GC.KeepAlive(this);
      return model;
   }

   [SpecialName]
   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* op_MemberSelection() {
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel**)pPtr;
      GC.KeepAlive(this);
      return model;
   }

   public unsafe void reset() {
      // Hands the record to NativeModule; pPtr itself is not reassigned here.
      NativeModule.ResetMasterModel(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      // Suppressing finalization after DestroyPointer stops the finalizer from later running
      // FinalizePointer on the same record.
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeMasterModelHandle() {
      // Runs only if Dispose was never called, and takes the FinalizePointer path.
      Dispose(false);
   }
}

public sealed partial class NativeMasterModelObserverHandle : global::System.IDisposable {
   /// <summary>
   /// Observer handles expose no GetModel; they are only reset and disposed.
   /// </summary>
   private unsafe global::StandardLayouts.NativeMasterModelObserverHandleRecord* pPtr;

   public unsafe void reset() {
      NativeModule.ResetMasterModelObserver(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeMasterModelObserverHandle() {
      Dispose(false);
   }
}

public sealed partial class NativeStockReferenceHandle : global::System.IDisposable {
   private unsafe global::StandardLayouts.NativeStockReferenceHandleRecord* pPtr;

   /// <summary>
   /// Same first-slot dereference as the master model handle, typed to the stock reference
   /// interface.
   /// </summary>
   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* GetModel() {
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference**)pPtr;
      GC.KeepAlive(this);
      return model;
   }

   [SpecialName]
   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* op_MemberSelection() {
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference**)pPtr;
      GC.KeepAlive(this);
      return model;
   }

   public unsafe void reset() {
      NativeModule.ResetStockReference(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeStockReferenceHandle() {
      Dispose(false);
   }
}

public sealed partial class NativeStockReferenceObserverHandle : global::System.IDisposable {
   /// <summary>
   /// Held next to NativeStockReferenceHandle in the stock reference base, which disposes this
   /// observer before the model handle.
   /// </summary>
   private unsafe global::StandardLayouts.NativeStockReferenceObserverHandleRecord* pPtr;

   public unsafe void reset() {
      NativeModule.ResetStockReferenceObserver(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeStockReferenceObserverHandle() {
      Dispose(false);
   }
}

public sealed partial class NativeStockSetupHandle : global::System.IDisposable {
   private unsafe global::StandardLayouts.NativeStockSetupHandleRecord* pPtr;

   /// <summary>
   /// Same first-slot read, typed to the stock setup interface.
   /// </summary>
   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* GetModel() {
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup**)pPtr;
      GC.KeepAlive(this);
      return model;
   }

   [SpecialName]
   public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* op_MemberSelection() {
      global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup* model = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup**)pPtr;
      GC.KeepAlive(this);
      return model;
   }

   public unsafe void reset() {
      NativeModule.ResetStockSetup(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeStockSetupHandle() {
      Dispose(false);
   }
}

public sealed partial class NativeStockSetupObserverHandle : global::System.IDisposable {
   /// <summary>
   /// Same reset and dispose pattern as the other observer handles, over the stock setup observer
   /// record.
   /// </summary>
   private unsafe global::StandardLayouts.NativeStockSetupObserverHandleRecord* pPtr;

   public unsafe void reset() {
      NativeModule.ResetStockSetupObserver(pPtr);
      GC.KeepAlive(this);
   }

   [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
   protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
         DestroyPointer();
      }
      else {
         FinalizePointer();
      }
   }

   public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
   }

   ~NativeStockSetupObserverHandle() {
      Dispose(false);
   }
}
