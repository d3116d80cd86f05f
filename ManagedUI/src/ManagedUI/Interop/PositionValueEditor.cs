/*
 * Specializes the Position editor: it converts native value records into Position items for the
 * base's collections, exposes an assign command, and keeps its own Value. OnAssignValueCommand
 * parses a member name into Value, and DestroyAssignValueCommandProperty clears the command,
 * notifies bindings, then disposes the old command. Disposal runs this class's step before the
 * base's.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using static JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel;

namespace ManagedUI.Interop
{
	public partial class PositionValueEditor : PositionValueEditorBase
	{
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.Position> collection, StandardLayouts.PositionValueRecord* spValue)
		{
			// NativeBridge.ValueOf turns the record into a managed value, which is cast to
			// Position before being appended.
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.Position)NativeBridge.ValueOf(spValue));
		}

		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.Position> collection, StandardLayouts.PositionValueRecord* spValue)
		{
			// Remove drops only the first equal item and leaves the collection unchanged when none
			// matches.
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.Position)NativeBridge.ValueOf(spValue));
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					private_dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private void private_dispose()
		{
			if (!m_IsDisposed)
			{
				// Dispose code for this instance
				m_IsDisposed = true;
			}
		}
		#endregion

		#region ctor
		#endregion

		#region member properties

		[Browsable(false)]
		[DisplayName(@"AssignValueCommand")]
		public ICommand AssignValueCommand
		{
			get
			{
				return m_AssignValueCommand;
			}
		}


		private void DestroyAssignValueCommandProperty()
		{
			m_InPropertyDestroyer = true;
			var oldValue = m_AssignValueCommand;
			m_AssignValueCommand = null;
			// The change is raised after the field is nulled, so bindings see null before the old
			// command is disposed.
			RaisePropertyChanged("AssignValueCommand");

			var disposable = oldValue as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}
		/// <summary>
		/// The auto-property replaces the base value storage, so Value here is independent
		/// of m_Value.
		/// </summary>
		public override Position Value
		{
			get;
			set;
		}

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse is case-sensitive here: "Automatic" yields Position.Automatic, an unknown
			// name throws ArgumentException and null throws ArgumentNullException.
			Value =
				(Position)Enum.Parse(Position.Automatic.GetType(), value);
			GC.KeepAlive(this);
		}
		#endregion

		#region members

		private bool m_IsDisposed = false;
		private ICommand m_AssignValueCommand = null;
		#endregion
	}

}
