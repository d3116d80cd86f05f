// Native half of the handles in NativeCylinderAxisHandle.cs: the constructor over the target, and
// the destroy and finalize pair, which both reset and free the record.
using IEditableCylinderAxis = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylinderAxis;

public sealed partial class NativeCylinderAxisHandle
{
	public unsafe NativeCylinderAxisHandle(IEditableCylinderAxis* target)
	{
		StandardLayouts.NativeCylinderAxisHandleRecord* storage = (StandardLayouts.NativeCylinderAxisHandleRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeCylinderAxisHandleRecord* record;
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
