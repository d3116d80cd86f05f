// Native half of the handles in RectangularAnchorObserver.cs: the constructor over the target, and
// the destroy and finalize pair, which both reset and free the record.
using IEditableRectangularStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableRectangularStockAnchorType;
using StandardLayouts;

public sealed partial class RectangularAnchorObserver
{
  public unsafe RectangularAnchorObserver(IEditableRectangularStockAnchorType* target)
  {
    RectangularAnchorObserverRecord* storage = (RectangularAnchorObserverRecord*)Module1.@new(16ul);
    bool constructed = false;
    RectangularAnchorObserverRecord* record;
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
