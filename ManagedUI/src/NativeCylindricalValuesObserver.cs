using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

/// <summary>
/// A smart pointer for a native observer of cylindrical anchor values.
/// </summary>
public sealed partial class NativeCylindricalValuesObserver : IDisposable
{
	/// <summary>
	/// Wrapped pointer.
	/// </summary>
	private unsafe StandardLayouts.NativeCylindricalValuesObserverRecord* pPtr;

	// Pointer access methods

	[SpecialName]
	public unsafe NativeValueEntry* op_MemberSelection()
	{
		// Reads the native entry pointer stored in the slot pPtr points at.
		NativeValueEntry* value = *(NativeValueEntry**)pPtr;
		GC.KeepAlive(this);
		return value;
	}

	public unsafe void reset()
	{
		// Clears the native observer pointer; ReleaseObservers calls this after the release call.
		Module1.ResetCylindricalValuesObserverPointer(pPtr);
		GC.KeepAlive(this);
	}

	// Deconstructor and Destructor Support

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
	{
		// true comes from Dispose(); false is the finalizer path.
		if (isDisposing == true)
        {
			ReleaseManaged();
		}
		else {
			ReleaseUnmanaged();
		}
	}

	public void Dispose()
	{
		// The finalizer is suppressed only once cleanup finishes.
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
