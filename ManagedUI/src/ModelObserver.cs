/*
 * Wraps a pointer to a native observer record. It exposes the record's first pointer-sized field
 * as the observed target and forwards reset to native code. Dispose(true) destroys the native
 * side, while the finalizer path calls FinalizeNative instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;
using StandardLayouts;

public sealed partial class ModelObserver : IDisposable
{
	private unsafe ModelObserverRecord* pPtr;

	[SpecialName]
	public unsafe NativeObserverTarget* op_MemberSelection()
	{
		// Reads the target pointer stored at the very start of the record.
		NativeObserverTarget* result = *(NativeObserverTarget**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetModelObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			DestroyNative();
			return;
		}
		FinalizeNative();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
