/*
 * Adapts the editable-value base to cylinder-axis values. Native value records are converted to
 * the managed enum when they are added to or removed from an observable collection. A string
 * command argument is parsed into Value. The command property is torn down by clearing its field
 * and announcing the change before the old command is disposed.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Cnc.IRP2.JobSetup.MachineGroupSetup;
using static Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup;
using QuameFen.MVVM;
using JobSetup.ViewModels.MachineGroupSetup;
using StandardLayouts;

namespace ManagedUI.Interop;

public partial class AssignableValue : EditableValueBase
{
	protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis> collection, StandardLayouts.CylinderAxisValueRecord* spValue)
	{
		// The result of NativeBridge.ValueOf is cast straight to the enum, so the record must
		// carry a cylinder-axis value.
		collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis)NativeBridge.ValueOf(spValue));
	}

	protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis> collection, StandardLayouts.CylinderAxisValueRecord* spValue)
	{
		// ObservableCollection.Remove drops only the first equal item and does nothing if no item
		// matches.
		collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylinderAxis)NativeBridge.ValueOf(spValue));
	}

	private bool m_IsDisposed;

	private ICommand m_AssignValueCommand;

	[DisplayName("AssignValueCommand")]
	[Browsable(false)]
	public ICommand AssignValueCommand => m_AssignValueCommand;

	/// <summary>
	/// The field is cleared and PropertyChanged is raised before the old command is disposed, so a
	/// binding that re-reads the property gets null rather than a disposed command.
	/// </summary>
	private void DestroyAssignValueCommandProperty()
	{
		m_InPropertyDestroyer = true;
		ICommand assignValueCommand = m_AssignValueCommand;
		m_AssignValueCommand = null;
		RaisePropertyChanged("AssignValueCommand");
		(assignValueCommand as IDisposable)?.Dispose();
		GC.KeepAlive(this);
	}

	public override StockSetupViewModel.CylinderAxis Value { get; set; }

	/// <summary>
	/// Enum.Parse is case-sensitive and throws ArgumentException for an unknown name. A numeric
	/// string such as "7" parses even when no member has that value.
	/// </summary>
	private void OnAssignValueCommand(string value)
	{
		Value = (StockSetupViewModel.CylinderAxis)Enum.Parse(typeof(StockSetupViewModel.CylinderAxis), value);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// The finally block makes the base disposal run even if marking this object fails.
			try
			{
				if (!m_IsDisposed)
				{
					m_IsDisposed = true;
				}
			}
			finally
			{
				base.Dispose(disposing: true);
			}
		}
		else
		{
			base.Dispose(disposing: false);
		}
	}
}
