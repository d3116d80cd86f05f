using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// A smart pointer for a native set.
/// </summary>
public sealed partial class NativeSetHandle : IDisposable
{
	/// <summary>
	/// Wrapped pointer.
	/// </summary>
	private unsafe StandardLayouts.NativeSetHandleRecord* pPtr;

	// Pointer access methods

	public unsafe void reset()
	{
		// Clears the wrapped native set pointer.
		Module1.ResetSetPointer(pPtr);
		GC.KeepAlive(this);
	}

	// Deconstructor and Destructor Support

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
	{
		// true comes from Dispose(); false is the finalizer path.
		if (isDisposing == true) {
			ReleaseManaged();
		}
		else {
			ReleaseUnmanaged();
		}
	}

	public void Dispose()
	{
		// If this throws, the finalizer is not suppressed and can still run.
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
