/*
 * Keeps a counted reference to the material model in a native record, returns the stored pointer
 * on request, and frees the record once, whichever of Dispose and the finalizer runs first.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Holds the shared pointer of the material dialog's host model.
/// </summary>
public sealed unsafe class MaterialModelHandle : IDisposable
{
	private global::StandardLayouts.NativeMaterialModel* pPtr;

	public MaterialModelHandle(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* target)
	{
		pPtr = Module1.ConstructNativeRecord((global::StandardLayouts.NativeMaterialModel*)Module1.@new(16ul), target);
	}

	public global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* GetMaterialModel()
	{
		// Reads slot 0, where ConstructNativeRecord stored the model; KeepAlive stops the
		// finalizer from freeing the record before the read is done.
		global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal* result = *(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialModal**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public void Dispose()
	{
		Module1.DestroyNativeRecord(ref pPtr);
		GC.SuppressFinalize(this);
	}

	~MaterialModelHandle()
	{
		Module1.DestroyNativeRecord(ref pPtr);
	}
}
