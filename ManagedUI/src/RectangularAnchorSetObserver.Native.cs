// Native half of the handles in RectangularAnchorSetObserver.cs: the constructor over the target,
// and the destroy and finalize pair, which both reset and free the record.
using StandardLayouts;

public sealed partial class RectangularAnchorSetObserver
{
  public unsafe RectangularAnchorSetObserver(global::NativeObserverTarget* target)
  {
    RectangularAnchorSetObserverRecord* storage = (RectangularAnchorSetObserverRecord*)Module1.@new(16ul);
    bool constructed = false;
    RectangularAnchorSetObserverRecord* record;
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
