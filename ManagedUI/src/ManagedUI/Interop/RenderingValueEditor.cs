/*
 * Specializes the ThreadRendering editor on top of RenderingValueEditorBase: native rendering
 * records become ThreadRendering items in the base collections, an assign command sets Value from
 * a member name, and the command's destroyer nulls it, notifies, then disposes it. Value is an
 * auto-property of its own, and disposal marks this level done before calling the base chain.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using static JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel;

namespace ManagedUI.Interop
{
	public partial class RenderingValueEditor : RenderingValueEditorBase
	{
		protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.ThreadRendering> collection, StandardLayouts.ThreadRenderingValueRecord* spValue)
		{
			// The value from NativeBridge.ValueOf is cast to ThreadRendering and appended to the
			// end of the collection.
			collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.ThreadRendering)NativeBridge.ValueOf(spValue));
		}

		protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.ThreadRendering> collection, StandardLayouts.ThreadRenderingValueRecord* spValue)
		{
			// Only the first equal item goes; a value not in the collection leaves it unchanged.
			collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel.ThreadRendering)NativeBridge.ValueOf(spValue));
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
					// The base runs in finally, so its native lists are released even if the local
					// step throws.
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
				m_IsDisposed = true;
			}
		}
		#endregion

		#region member properties

		[DisplayName(@"AssignValueCommand")]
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
			m_InPropertyDestroyer = true;
			var oldValue = m_AssignValueCommand;
			m_AssignValueCommand = null;
			RaisePropertyChanged("AssignValueCommand");

			var disposable = oldValue as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// This auto-property shadows the base class's value field, so the base
		/// StandardValues logic never sees values set here.
		/// </summary>
		public override ThreadRendering Value
		{
			get;
			set;
		}

		private void OnAssignValueCommand(string value)
		{
			// Enum.Parse uses the type of ThreadRendering.Accurate and matches case-sensitively:
			// "Accurate" gives ThreadRendering.Accurate, while an unknown name throws
			// ArgumentException.
			Value =
				(ThreadRendering)Enum.Parse(ThreadRendering.Accurate.GetType(), value);
			GC.KeepAlive(this);
		}
		#endregion

		#region members

		private bool m_IsDisposed = false;
		private ICommand m_AssignValueCommand = null;
		#endregion
	}
}
