/*
 * Wrapper around a native record whose first pointer-sized field holds an IEditableCylinderAxis
 * pointer. The get and op_MemberSelection methods read that field, and reset calls Module1.
 * Dispose releases managed state when disposing and unmanaged state otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using IEditableCylinderAxis = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylinderAxis;

/// <summary>
/// A smart pointer for the native type: IEditableCylinderAxis
/// </summary>
public sealed partial class NativeCylinderAxisHandle : IDisposable
{
	/// <summary>
	/// Wrapped pointer.
	/// </summary>
	private unsafe StandardLayouts.NativeCylinderAxisHandleRecord* pPtr;

	// Pointer access methods

	public unsafe IEditableCylinderAxis* get()
	{
		// The record pointer is dereferenced once, so the result is the pointer stored at its
		// start.
		IEditableCylinderAxis* value = *(IEditableCylinderAxis**)pPtr;
		GC.KeepAlive(this);
		return value;
	}

	[SpecialName]
	public unsafe IEditableCylinderAxis* op_MemberSelection()
	{
		// Returns the same value as get.
		IEditableCylinderAxis* value = *(IEditableCylinderAxis**)pPtr;
		GC.KeepAlive(this);
		return value;
	}

	public unsafe void reset()
	{
		Module1.ResetCylinderAxisPointer(pPtr);
		GC.KeepAlive(this);
	}

	// Deconstructor and Destructor Support

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
	{
		// Only the public Dispose here passes true.
		if (isDisposing == true) {
			ReleaseManaged();
		}
		else {
			ReleaseUnmanaged();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
