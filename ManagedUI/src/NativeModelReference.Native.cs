// Native half of the handles in NativeModelReference.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.
using StandardLayouts;

public sealed partial class NativeModelReference
{
   public unsafe NativeModelReference(Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReference* target)
   {
      NativeModelHandle* storage = (NativeModelHandle*)Module1.@new(16ul);
      bool constructed = false;
      NativeModelHandle* record;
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

   private unsafe void Destroy()
   {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizeNative()
   {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}
