// Native half of the handles in CollectionObserver.cs: the constructor over the target, and the
// destroy and finalize pair, which both reset and free the record.
using IEditableThreadRendering = Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering;

public sealed partial class NativeModelReference2
{
	public unsafe NativeModelReference2(IEditableThreadRendering* target)
	{
		StandardLayouts.OpaqueRecord1605* storage = (StandardLayouts.OpaqueRecord1605*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.OpaqueRecord1605* record;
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

	private unsafe void m_Dispose()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void m_Finalize()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeObserverReference
{
	public unsafe NativeObserverReference(global::NativeObserverTarget* target)
	{
		StandardLayouts.OpaqueRecord1683* storage = (StandardLayouts.OpaqueRecord1683*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.OpaqueRecord1683* record;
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

	private unsafe void m_Dispose()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void m_Finalize()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}

public sealed partial class NativeRenderingObserverReference
{
	public unsafe NativeRenderingObserverReference(ManagedUI.Interop.NativeRenderingList* target)
	{
		StandardLayouts.OpaqueRecord1658* storage = (StandardLayouts.OpaqueRecord1658*)Module1.@new(16ul);
		bool constructed = false;
		StandardLayouts.OpaqueRecord1658* record;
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

	private unsafe void m_Dispose()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}

	private unsafe void m_Finalize()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}
