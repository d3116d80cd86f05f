// Native half of the handles in CollectionObserver.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.
using IEditableThreadRendering = Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering;

public sealed partial class NativeModelReference2
{
	/// <summary>
	/// Allocates 16 bytes for the record, builds it over the target, and stores the result in pPtr
	/// only after construction succeeds.
	/// </summary>
	public unsafe NativeModelReference2(IEditableThreadRendering* target)
	{
		StandardLayouts.NativeModelReference2Record* storage = (StandardLayouts.NativeModelReference2Record*)Module1.@new(16ul);
		// Tracks whether ConstructNativeRecord returned; the finally below runs on both paths and
		// uses this flag to tell success from a throw.
		bool constructed = false;
		StandardLayouts.NativeModelReference2Record* record;
		try
		{
			record = Module1.ConstructNativeRecord(storage, target);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				// Frees the raw storage when construction threw, so the failed allocation is not
				// leaked; the exception still leaves the constructor and pPtr is never assigned.
				// The size 16 here must match the one given to @new.
				Module1.delete(storage, 16ul);
			}
		}
		pPtr = record;
	}

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	/// <summary>
	/// Identical to DestroyNative; pPtr goes by reference so the callee can reset the field as well
	/// as free the record.
	/// </summary>
	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeObserverReference
{
	/// <summary>
	/// Same construction pattern over an observer target; a throw from ConstructNativeRecord frees
	/// the 16-byte storage and then propagates.
	/// </summary>
	public unsafe NativeObserverReference(global::NativeObserverTarget* target)
	{
		StandardLayouts.NativeObserverReferenceRecord* storage = (StandardLayouts.NativeObserverReferenceRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeObserverReferenceRecord* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeRenderingObserverReference
{
	/// <summary>
	/// Builds the record over the rendering list; pPtr is set only after construction returns.
	/// </summary>
	public unsafe NativeRenderingObserverReference(ManagedUI.Interop.NativeRenderingList* target)
	{
		StandardLayouts.NativeRenderingObserverReferenceRecord* storage = (StandardLayouts.NativeRenderingObserverReferenceRecord*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.NativeRenderingObserverReferenceRecord* record;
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

	private unsafe void DestroyNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void FinalizeNative()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}
