/*
 * Wraps three native reference records behind disposable classes, each holding its record as the
 * raw pointer pPtr. NativeModelReference2 and NativeRenderingObserverReference read a pointer
 * stored at the start of their record, and every class has reset, which passes the record to its
 * own NativeMethods call. Explicit Dispose runs DestroyNative and Dispose(false) runs
 * FinalizeNative. Each member calls GC.KeepAlive(this) after touching pPtr so the wrapper stays
 * reachable until the native access is done.
 */
using System;
using IEditableThreadRendering = Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering;

public sealed unsafe partial class NativeModelReference2 : IDisposable
{
	private StandardLayouts.NativeModelReference2Record* pPtr;

	/// <summary>
	/// Casting pPtr to a pointer-to-pointer and dereferencing it reads the record's first
	/// pointer-sized field; op_MemberSelection below returns the same value.
	/// </summary>
	public IEditableThreadRendering* GetModelPointer() { var model = *(IEditableThreadRendering**)pPtr; GC.KeepAlive(this); return model; }
	public IEditableThreadRendering* op_MemberSelection() { var model = *(IEditableThreadRendering**)pPtr; GC.KeepAlive(this); return model; }

	public void reset()
	{
		NativeMethods.ResetModelReference(pPtr);
		GC.KeepAlive(this);
	}
	#region Dispose
	/// <summary>
	/// The explicit path runs DestroyNative, and the finalizer path runs FinalizeNative.
	/// </summary>
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		// Suppressing finalization after the explicit path keeps the finalizer path from also
		// running for this instance.
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
	#endregion
}

public sealed unsafe partial class NativeObserverReference : IDisposable
{
	private StandardLayouts.NativeObserverReferenceRecord* pPtr;

	public void reset()
	{
		NativeMethods.ResetObserverReference(pPtr);
		GC.KeepAlive(this);
	}
	#region Dispose
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
	#endregion
}

public sealed unsafe partial class NativeRenderingObserverReference : IDisposable
{
	private StandardLayouts.NativeRenderingObserverReferenceRecord* pPtr;

	public ManagedUI.Interop.NativeRenderingList* op_MemberSelection() { var list = *(ManagedUI.Interop.NativeRenderingList**)pPtr; GC.KeepAlive(this); return list; }

	public void reset()
	{
		NativeMethods.ResetRenderingObserverReference(pPtr);
		GC.KeepAlive(this);
	}
	#region Dispose
	protected void Dispose(bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
		}
		else
		{
			FinalizeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
	#endregion
}
