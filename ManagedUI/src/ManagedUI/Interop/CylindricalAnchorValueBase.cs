/*
 * Abstract editable model of a cylindrical anchor value. It holds the current enum value, the
 * state flags a view binds to, and standard and recent value collections, which subclasses fill
 * through the abstract Add/RemoveCollectionValue hooks. Two native observer handles belong to
 * those collections. Disposal releases the observers once, guarded by a flag, then disposes the
 * base model, then the two handles.
 */
using ManagedUI.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using static JobSetup.ViewModels.MachineGroupSetup.StockSetupViewModel;

namespace ManagedUI.Interop
{
	/// <summary>
	/// An editable model of a CNC.JobSetup.MachineGroupSetup.StockSetup.CylindricalStockAnchorType.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract partial class CylindricalAnchorValueBase : NativeBackedViewModel, IDisposable
    {
		// IDisposable
		private bool m_IsDisposed;

		// ICommand
		private ICommand m_EnterKeyCommand;
		private ICommand m_DeleteCommand;

		// Managed Handlers
		private CylindricalStockAnchorType currentValue;
		/// <summary>
		/// Exposed through StandardValues; RecentValuesCollection is exposed the same way through
		/// RecentValues.
		/// </summary>
		private ObservableCollection<CylindricalStockAnchorType> StandardValuesCollection;
		private ObservableCollection<CylindricalStockAnchorType> RecentValuesCollection;

		// Native Model
		private readonly NativeCylindricalValuesObserver m_spStandardValuesObserver;
		/// <summary>
		/// Handles to the native observers of the standard and recent value lists, released in
		/// ReleaseObservers and disposed last in Dispose.
		/// </summary>
		private readonly NativeCylindricalValuesObserver m_spRecentValuesObserver;

		/// <summary>
		/// Subclasses decide how one native record becomes an enum value before it is added to the
		/// given collection.
		/// </summary>
		protected abstract unsafe void AddCollectionValue(ObservableCollection<CylindricalStockAnchorType> collection, StandardLayouts.CylindricalAnchorValueRecord* spValue);

		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<CylindricalStockAnchorType> collection, StandardLayouts.CylindricalAnchorValueRecord* spValue);

		/// <summary>
		/// Disposes this model.
		/// </summary>
		private unsafe void ReleaseObservers()
		{
			// A repeated call finds the flag set and does not release the observers again.
			if (m_IsDisposed == false)
			{
				// Dispose models
				Module1.ReleaseCylindricalValuesObserver((this.m_spStandardValuesObserver).op_MemberSelection());
				// Each observer's pointer is read and passed to Module1 for release before reset
				// is called on its handle. The standard list is handled before the recent one.
				this.m_spStandardValuesObserver.reset();
				Module1.ReleaseCylindricalValuesObserver((this.m_spRecentValuesObserver).op_MemberSelection());
				this.m_spRecentValuesObserver.reset();

				// We are disposed now.
				m_IsDisposed = true;
			}
		}

		[DisplayName("EnterKeyCommand")]
		[Category("EditableValue")]
		public ICommand EnterKeyCommand
		{
			get
			{
				return m_EnterKeyCommand;
			}
		}

		private void DestroyEnterKeyCommandProperty()
		{
			// The order is: clear the field, notify listeners, then dispose the old command.
			m_InPropertyDestroyer = true;
			ICommand oldValue = m_EnterKeyCommand;

			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");

			IDisposable disposable = (oldValue as IDisposable);
			if (disposable != null)
			{
				disposable.Dispose();
			}

			GC.KeepAlive(this);
		}

		[Category("EditableValue")]
		[DisplayName("DeleteCommand")]
		public ICommand DeleteCommand
		{
			get
			{
				return m_DeleteCommand;
			}
		}
		/// <summary>
		/// Plain backing-field property, virtual so a subclass can replace its storage. Setting it
		/// raises no PropertyChanged.
		/// </summary>
		[Category("EditableValue")]
		public virtual CylindricalStockAnchorType Value
		{
			get
			{
				return currentValue;
			}

			set
			{
				currentValue = value;
			}
		}
		[Category("EditableValue")]
		public bool IsEnabled
		{
			// MarshalAs U1 marks the bool as one byte for native interop. The value still lives in
			// the auto-property's backing field, as it does for the flags below.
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
		[Category("EditableValue")]
		public ObservableCollection<CylindricalStockAnchorType> StandardValues
		{
			get
			{
				return StandardValuesCollection;
			}

			// Replaces the whole collection reference and raises no PropertyChanged.
			set
			{
				StandardValuesCollection = value;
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
		[Category("EditableValue")]
		public ObservableCollection<CylindricalStockAnchorType> RecentValues
		{
			get
			{
				return this.RecentValuesCollection;
			}

			set
			{
				this.RecentValuesCollection = value;
			}
		}

		/// <summary>
		/// Returns a custom debugger display string.
		/// </summary>
		protected virtual string DebuggerDisplay
		{
			get
            {
				// With nq the debugger shows, for example, {Top} without quotes. KeepAlive keeps
				// this object reachable until the string is built.
				String display = ("{" + this.Value.ToString() + "}");
				GC.KeepAlive(this);
				return display;
			}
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
				// Observers are released first, then the base disposes its native model, then the
				// recent and standard handles are disposed. Each later step sits in a finally
				// block, so it still runs if an earlier one throws.
				try {
					ReleaseObservers();
				}
				finally {
					try {
						base.Dispose(true);
					}
					finally {
						try {
							(this.m_spRecentValuesObserver).Dispose();
						}
						finally {
							(this.m_spStandardValuesObserver).Dispose();
						}
					}
				}
			}
			else {
				try {
				}
				finally {
					// Nothing here is released on this path, so only the base runs with false.
					base.Dispose(false);
				}
			}
		}
	}
}
