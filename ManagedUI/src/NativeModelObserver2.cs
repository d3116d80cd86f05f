using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// A smart pointer for a native model observer.
/// </summary>
public sealed partial class NativeModelObserver2 : IDisposable
{
	/// <summary>
	/// Wrapped pointer.
	/// </summary>
	private unsafe StandardLayouts.NativeModelObserver2Record* pPtr;

	// Pointer access methods

	public unsafe void reset()
	{
		// Clears the native observer pointer held by this wrapper.
		Module1.ResetModelObserverPointer(pPtr);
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
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
