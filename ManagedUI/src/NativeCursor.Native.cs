// Native half of the handles in NativeCursor.cs: the constructor over the target, and the destroy
// and finalize pair, which both reset and free the record.

public sealed partial class NativeCursor
{
   private unsafe void Destroy()
   {
      Module1.DestroyNativeRecord(ref pPtr);
   }

   private unsafe void FinalizeNative()
   {
      Module1.DestroyNativeRecord(ref pPtr);
   }
}
