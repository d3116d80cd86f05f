/*
 * Concrete cylindrical anchor model. It supplies the two hooks the base class uses to turn native
 * value records into CylindricalStockAnchorType entries, replaces Value with its own
 * auto-property, and parses a string into the anchor enum. Dispose sets a local flag and then
 * hands over to the base Dispose.
 */
using ManagedUI.Interop;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using static JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel;

namespace ManagedUI.Interop
{
	/// <summary>
	/// A concrete implementation of CNC.JobSetup.MachineGroupSetup.StockSetup.IEditableCylindricalStockAnchorType.
	/// </summary>
	public partial class CylindricalAnchorValue : CylindricalAnchorValueBase
    {
		/// <summary>
		/// NativeBridge.ValueOf converts the native record, which is then cast to the enum. Add
		/// keeps duplicates, so a value reported twice appears twice.
		/// </summary>
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylindricalStockAnchorType> collection, StandardLayouts.CylindricalAnchorValueRecord* spValue)
		{
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylindricalStockAnchorType)NativeBridge.ValueOf(spValue));
		}

		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylindricalStockAnchorType> collection, StandardLayouts.CylindricalAnchorValueRecord* spValue)
		{
			// Remove drops only the first equal entry. If no entry matches, it returns false and
			// does not throw.
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.CylindricalStockAnchorType)NativeBridge.ValueOf(spValue));
		}

		// IDisposable
		private bool m_IsDisposed;

		// ICommand
		private ICommand m_AssignValueCommand;

		[DisplayName("AssignValueCommand")]
		[Browsable(false)]
		public ICommand AssignValueCommand
		{
			get
			{
				return this.m_AssignValueCommand;
			}
		}

		private void DestroyAssignValueCommandProperty()
		{
			// The field is cleared and PropertyChanged is raised before the old command is
			// disposed, so listeners read null rather than a disposed command.
			m_InPropertyDestroyer = true;
			ICommand oldValue = this.m_AssignValueCommand;

			this.m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");

			IDisposable disposable = (oldValue as IDisposable);
			if (disposable != null)
			{
				disposable.Dispose();
			}

			GC.KeepAlive(this);
		}
		/// <summary>
		/// Reads and writes use this override's own backing field, not the base's currentValue.
		/// </summary>
		public override CylindricalStockAnchorType Value
		{
			get;
			set;
        }

		/// <summary>
		/// Executes AssignValueCommand
		/// </summary>
		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse is case-sensitive and throws for null or an unknown name. For example,
			// "Top" yields Top, and a numeric string parses to that number.
			Value = ((CylindricalStockAnchorType)Enum.Parse(CylindricalStockAnchorType.Top.GetType(), value));
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Destroys this model.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
		{
			// If we are disposing, get rid of any managed resources also.
			if (isDisposing == true)
			{
				// The finally block makes base.Dispose(true) run even if this block throws.
				try {
					if (m_IsDisposed == false)
					{
						// We are disposed now.
						m_IsDisposed = true;
					}
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				try {
				}
				finally {
					base.Dispose(false);
				}
			}
		}
	}
}
