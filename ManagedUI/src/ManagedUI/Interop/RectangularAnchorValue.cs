/*
 * Concrete rectangular anchor model. It converts native records into RectangularStockAnchorType
 * entries for the base class's collections, keeps Value in its own auto-property, and parses enum
 * names from strings. Dispose marks a local flag and then always defers to the base Dispose.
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
	/// A concrete implementation of CNC.JobSetup.MachineGroupSetup.StockSetup.IEditableRectangularStockAnchorType.
	/// </summary>
	public partial class RectangularAnchorValue : RectangularAnchorValueBase
    {
		/// <summary>
		/// The native record goes through NativeBridge.ValueOf and is cast to the enum. Duplicates
		/// are kept.
		/// </summary>
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.RectangularStockAnchorType> collection, StandardLayouts.RectangularAnchorValueRecord* spValue)
		{
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.RectangularStockAnchorType)NativeBridge.ValueOf(spValue));
		}

		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.RectangularStockAnchorType> collection, StandardLayouts.RectangularAnchorValueRecord* spValue)
		{
			// Only the first equal entry is removed. A missing value returns false without
			// throwing.
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel.RectangularStockAnchorType)NativeBridge.ValueOf(spValue));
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
				return m_AssignValueCommand;
			}
		}

		private void DestroyAssignValueCommandProperty()
		{
			// PropertyChanged is raised with the field already null, and the old command is
			// disposed only afterwards.
			m_InPropertyDestroyer = true;
			ICommand oldValue = m_AssignValueCommand;

			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");

			IDisposable disposable = (oldValue as IDisposable);
			if (disposable != null)
			{
				disposable.Dispose();
			}

			GC.KeepAlive(this);
		}
		/// <summary>
		/// This auto-property stores its own value instead of the base's currentValue field.
		/// </summary>
		public override RectangularStockAnchorType Value
		{
			get;
			set;
        }

		/// <summary>
		/// Executes AssignValueCommand
		/// </summary>
		private void OnAssignValueCommand(string value)
		{
			// "TopCenter" yields TopCenter. Names are case-sensitive, and null or an unknown name
			// throws, while a numeric string parses to that number.
			Value = ((RectangularStockAnchorType)Enum.Parse(RectangularStockAnchorType.TopCenter.GetType(), value));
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
				// base.Dispose(true) sits in finally, so it runs whatever happens in this block.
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
