// Native half of the handles in NativeAnchorHandle.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.
using IEditableCylindricalStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType;

public sealed partial class NativeAnchorHandle
{
	public unsafe NativeAnchorHandle(IEditableCylindricalStockAnchorType* target)
	{
		StandardLayouts.NativeAnchorHandleRecord* storage = (StandardLayouts.NativeAnchorHandleRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeAnchorHandleRecord* record;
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

	private unsafe void ReleaseManaged()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void ReleaseUnmanaged()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}
