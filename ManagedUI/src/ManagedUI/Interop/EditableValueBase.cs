/*
 * Holds one editable cylinder-axis value together with its UI state flags and its standard and
 * recent value lists. Two model observers watch those lists. Derived classes turn native value
 * records into collection entries through the abstract add and remove hooks. Disposal first
 * detaches and resets the observers once, then disposes the base, then disposes the observer
 * wrappers themselves.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using static Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;
using QuameFen.MVVM;
using JobSetup.ViewModels.MachineGroupSetup;
using StandardLayouts;

namespace ManagedUI.Interop;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public abstract partial class EditableValueBase : NativeModelViewModel2, IDisposable
{
	/// <summary>
	/// This flag is separate from the flags of the base and derived classes, and it only records
	/// that ReleaseValueObservers has already run.
	/// </summary>
	private bool m_IsDisposed;

	private ICommand m_EnterKeyCommand;

	[Category("EditableValue")]
	[DisplayName("EnterKeyCommand")]
	public ICommand EnterKeyCommand => m_EnterKeyCommand;

	/// <summary>
	/// Same teardown order as the other destroyers: clear the field, notify, then dispose, so
	/// listeners never read a disposed command.
	/// </summary>
	private void DestroyEnterKeyCommandProperty()
	{
		m_InPropertyDestroyer = true;
		ICommand enterKeyCommand = m_EnterKeyCommand;
		m_EnterKeyCommand = null;
		RaisePropertyChanged("EnterKeyCommand");
		(enterKeyCommand as IDisposable)?.Dispose();
		GC.KeepAlive(this);
	}

	private ICommand m_DeleteCommand;

	[DisplayName("DeleteCommand")]
	[Category("EditableValue")]
	public ICommand DeleteCommand => m_DeleteCommand;

	private StockSetupViewModel.CylinderAxis m_Value;

	/// <summary>
	/// The property is virtual, so a derived class that overrides it keeps its own storage. Code in
	/// this class that reads Value then gets the override.
	/// </summary>
	[Category("EditableValue")]
	public virtual StockSetupViewModel.CylinderAxis Value
	{
		get
		{
			return m_Value;
		}
		set
		{
			m_Value = value;
		}
	}

	/// <summary>
	/// These flags are plain auto-properties that raise no PropertyChanged. The U1 attribute
	/// marshals each bool as a single byte.
	/// </summary>
	[Category("EditableValue")]
	public bool IsEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool IsReadOnly
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool IsHardLocked
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool IsSoftLocked
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool HasSyntaxError
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool HasValue
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	private ObservableCollection<StockSetupViewModel.CylinderAxis> m_StandardValues;

	/// <summary>
	/// The setter swaps the whole collection without notification, so a view bound to the old
	/// instance keeps showing it.
	/// </summary>
	[Category("EditableValue")]
	public ObservableCollection<StockSetupViewModel.CylinderAxis> StandardValues
	{
		get
		{
			return m_StandardValues;
		}
		set
		{
			m_StandardValues = value;
		}
	}

	[Category("EditableValue")]
	public bool UseRecentValues
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	[Category("EditableValue")]
	public bool CanRemoveRecentValues
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get;
		[param: MarshalAs(UnmanagedType.U1)]
		set;
	}

	private ObservableCollection<StockSetupViewModel.CylinderAxis> m_RecentValues;

	[Category("EditableValue")]
	public ObservableCollection<StockSetupViewModel.CylinderAxis> RecentValues
	{
		get
		{
			return m_RecentValues;
		}
		set
		{
			m_RecentValues = value;
		}
	}

	protected virtual string DebuggerDisplay
	{
		get
		{
			// The value goes through the enum's ToString, so a defined member shows its name, for
			// example "{X}", and an undefined value shows its number.
			string result = "{" + Value.ToString() + "}";
			GC.KeepAlive(this);
			return result;
		}
	}

	private readonly ModelObserver m_spStandardValuesObserver;

	private readonly ModelObserver m_spRecentValuesObserver;

	/// <summary>
	/// Each observer's target is detached before that observer is reset, so the detach call still
	/// receives the target pointer read from the record.
	/// </summary>
	private unsafe void ReleaseValueObservers()
	{
		// Releases the observers once; later calls find the flag set.
		if (!m_IsDisposed)
		{
			global::Module1.DetachObserverTarget(m_spStandardValuesObserver.op_MemberSelection());
			m_spStandardValuesObserver.reset();
			global::Module1.DetachObserverTarget(m_spRecentValuesObserver.op_MemberSelection());
			m_spRecentValuesObserver.reset();
			m_IsDisposed = true;
		}
	}

	/// <summary>
	/// The return inside try still runs the finally chain in this order: base disposal, then the
	/// recent-values observer, then the standard-values observer. Each nested finally lets the next
	/// step run even if an earlier one throws. When disposing is false, only the base disposal
	/// runs.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				ReleaseValueObservers();
				return;
			}
			finally
			{
				try
				{
					base.Dispose(disposing: true);
				}
				finally
				{
					try
					{
						((IDisposable)m_spRecentValuesObserver).Dispose();
					}
					finally
					{
						((IDisposable)m_spStandardValuesObserver).Dispose();
					}
				}
			}
		}
		base.Dispose(disposing: false);
	}

	/// <summary>
	/// The hooks receive a raw pointer to a native value record, and the implementation must turn
	/// it into a managed enum value for the given collection.
	/// </summary>
	protected abstract unsafe void AddCollectionValue(ObservableCollection<StockSetupViewModel.CylinderAxis> collection, CylinderAxisValueRecord* spValue);

	protected abstract unsafe void RemoveCollectionValue(ObservableCollection<StockSetupViewModel.CylinderAxis> collection, CylinderAxisValueRecord* spValue);
}
