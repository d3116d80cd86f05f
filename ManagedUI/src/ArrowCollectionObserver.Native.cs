// Native half of the handles in ArrowCollectionObserver.cs: the constructor over the target, and
// the destroy and finalize pair, which both reset and free the record.
using StandardLayouts;

public sealed partial class ArrowCollectionObserver
{
  public unsafe ArrowCollectionObserver(global::NativeObserverTarget* target)
  {
    ArrowCollectionObserverRecord* storage = (ArrowCollectionObserverRecord*)Module1.@new(16ul);
    bool constructed = false;
    ArrowCollectionObserverRecord* record;
    try
    {
      record = Module1.ConstructNativeRecord(storage, target);
      constructed = true;
    }
    finally
    {
      if (!constructed)
      {
        Module1.delete(storage, 16ul);
      }
    }
    pPtr = record;
  }

  private unsafe void FinalizeHandle()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }

  private unsafe void ReleaseHandle()
  {
    Module1.DestroyNativeRecord(ref pPtr);
  }
}
