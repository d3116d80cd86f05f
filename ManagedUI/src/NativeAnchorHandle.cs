/*
 * Wrapper around a native record whose first pointer-sized field holds an
 * IEditableCylindricalStockAnchorType pointer. The get and op_MemberSelection methods read that
 * field, and reset delegates to Module1. Dispose calls ReleaseManaged on the disposing path and
 * ReleaseUnmanaged otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IEditableCylindricalStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType;

/// <summary>
/// A smart pointer for the native type: IEditableCylindricalStockAnchorType
/// </summary>
public sealed partial class NativeAnchorHandle : IDisposable
{
	/// <summary>
	/// Wrapped pointer.
	/// </summary>
	private unsafe StandardLayouts.NativeAnchorHandleRecord* pPtr;

	// Pointer access methods

	public unsafe IEditableCylindricalStockAnchorType* @get()
	{
		// pPtr is read as a pointer to a pointer, so the pointer stored at the start of the record
		// is returned.
		IEditableCylindricalStockAnchorType* value = *(IEditableCylindricalStockAnchorType**)pPtr;
		GC.KeepAlive(this);
		return value;
	}

	[SpecialName]
	public unsafe IEditableCylindricalStockAnchorType* op_MemberSelection()
	{
		// Same read as get.
		IEditableCylindricalStockAnchorType* value = *(IEditableCylindricalStockAnchorType**)pPtr;
		GC.KeepAlive(this);
		return value;
	}

	public unsafe void reset()
	{
		Module1.ResetAnchorPointer(pPtr);
		GC.KeepAlive(this);
	}

	// Deconstructor and Destructor Support

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
	{
		// The public Dispose below passes true.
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
