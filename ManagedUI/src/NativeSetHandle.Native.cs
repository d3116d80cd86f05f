// Native half of the handles in NativeSetHandle.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.

public sealed partial class NativeSetHandle
{
	public unsafe NativeSetHandle(global::NativeObserverTarget* target)
	{
		StandardLayouts.NativeSetHandleRecord* storage = (StandardLayouts.NativeSetHandleRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeSetHandleRecord* record;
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
