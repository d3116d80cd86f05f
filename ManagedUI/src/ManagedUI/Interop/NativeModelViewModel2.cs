/*
 * Serves as the base view model over a native cylinder-axis model. It keeps thread-synchronized
 * PropertyChanged and ErrorsChanged handler lists and raise helpers for both events. It holds
 * handles to the native model and an observer, plus a list of property destroyers that skips
 * duplicates. Dispose(true) releases resources, then disposes the observer handle before the
 * native model handle, and suppresses finalization.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using static Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;
using QuameFen.MVVM;
using StandardLayouts;

namespace ManagedUI.Interop;

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class NativeModelViewModel2 : IViewModelBase, IDisposable
{
	/// <summary>
	/// These static strings receive no value in the code shown here, so they stay null until
	/// assigned elsewhere.
	/// </summary>
	public static string IsInvalidPropertyName;

	public static string ErrorSeverity;

	public static string WarningSeverity;

	public static string InformationSeverity;

	private PropertyChangedEventHandler m_PropertyChanged;

	private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

	/// <summary>
	/// The Synchronized attribute makes add and remove lock on the instance, so concurrent
	/// subscriptions cannot lose a handler while the delegate is recombined.
	/// </summary>
	public virtual event PropertyChangedEventHandler PropertyChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Combine(m_PropertyChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_PropertyChanged = (PropertyChangedEventHandler)Delegate.Remove(m_PropertyChanged, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Copying the handler into a local means a remove on another thread between the null check
		// and the call cannot cause a null invocation.
		PropertyChangedEventHandler propertyChangedEventHandler = m_PropertyChanged;
		if (propertyChangedEventHandler != null)
		{
			propertyChangedEventHandler(sender, e);
		}
	}

	public virtual void RaisePropertyChanged(string propertyName)
	{
		raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// HasErrors and IsInvalid are get-only auto-properties, so they can only be set during
	/// construction.
	/// </summary>
	public virtual bool HasErrors
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
	}

	public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(m_ErrorsChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(m_ErrorsChanged, value);
			GC.KeepAlive(this);
		}
	}

	[SpecialName]
	protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
	{
		EventHandler<DataErrorsChangedEventArgs> eventHandler = m_ErrorsChanged;
		if (eventHandler != null)
		{
			eventHandler(sender, e);
		}
	}

	public void RaiseErrorsChanged(string propertyName)
	{
		raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
	}

	public bool IsInvalid
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
	}

	[Browsable(false)]
	public unsafe IEditableCylinderAxis* RawNativeModel
	{
		get
		{
			// GC.KeepAlive after reading the pointer keeps this object, and with it the handle,
			// from being finalized while the native pointer is being fetched.
			IEditableCylinderAxis* result = m_spNativeModel.get();
			GC.KeepAlive(this);
			return result;
		}
	}

	protected readonly NativeCylinderAxisHandle m_spNativeModel;

	protected unsafe IObservableModelProxy* m_pModelProxy;

	protected bool m_InPropertyDestroyer;

	private readonly NativeSetHandle m_spModelObserver;

	private bool m_IsDisposed;

	private Action m_PropertyDestroyer;

	protected void RegisterPropertyDestroyer(Action destroyer)
	{
		// A destroyer is added only if an equal delegate (same target and method) is not already
		// in the invocation list. Registering the same method on the same instance twice therefore
		// runs it once.
		if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
		{
			m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
		}
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				ReleaseResources();
			}
			finally
			{
				// The nested finally disposes the observer handle before the native model handle,
				// and it still disposes the model if disposing the observer throws.
				try
				{
					((IDisposable)m_spModelObserver).Dispose();
				}
				finally
				{
					((IDisposable)m_spNativeModel).Dispose();
				}
			}
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
