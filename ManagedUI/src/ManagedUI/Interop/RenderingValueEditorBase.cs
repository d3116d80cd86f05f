/*
 * Holds what a ThreadRendering editor binds to: the value, standard and recent collections,
 * commands and state flags, plus two NativeRenderingObserverReference handles for the native
 * lists. Derived classes map native records into the collections through AddCollectionValue and
 * RemoveCollectionValue. Because this class derives from ViewModelBase, explicit disposal runs in
 * a fixed order: release and reset both lists, then ViewModelBase's cleanup, which disposes the
 * model observer and native model, then dispose the recent and standard handles. On the finalizer
 * path ViewModelBase.Dispose(false) does nothing, so no native list is touched.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using static JobSetup.ViewModels.MachineGroupSetup.SimulationViewModel;

namespace ManagedUI.Interop
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public abstract partial class RenderingValueEditorBase : ViewModelBase, IDisposable
	{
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
					// Nested finally blocks keep the handle disposals running even when the base
					// chain throws.
					try
					{
						base.Dispose(true);
					}
					finally
					{
						try
						{
							m_spRecentValuesObserver.Dispose();
						}
						finally
						{
							try
							{
								m_spStandardValuesObserver.Dispose();
							}
							finally
							{
							}
						}
					}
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

		private unsafe void private_dispose()
		{
			if (!m_IsDisposed)
			{
				// op_MemberSelection reads the NativeRenderingList pointer from the first field of
				// the handle's record, and the list is released before reset, so release uses the
				// pointer as it was before the reset call.
				NativeMethods.ReleaseRenderingList(m_spStandardValuesObserver.op_MemberSelection());
				m_spStandardValuesObserver.reset();
				NativeMethods.ReleaseRenderingList(m_spRecentValuesObserver.op_MemberSelection());
				m_spRecentValuesObserver.reset();
				m_IsDisposed = true;
			}
		}

		#endregion

		#region member properties.
		[DisplayName(@"EnterKeyCommand")]
		[Category(@"EditableValue")]
		public ICommand EnterKeyCommand
		{
			get
			{
				return m_EnterKeyCommand;
			}
		}

		private void DestroyEnterKeyCommandProperty()
		{
			// Set before the change is raised, so handlers already see the flag when the command
			// turns null.
			m_InPropertyDestroyer = true;
			var oldValue = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");

			var disposable = oldValue as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			GC.KeepAlive(this);
		}

		[Category(@"EditableValue")]
		[DisplayName(@"DeleteCommand")]
		public ICommand DeleteCommand
		{
			get
			{
				return m_DeleteCommand;
			}
		}

		/// <summary>
		/// Virtual so a derived editor can replace the storage; here it only reads and writes
		/// m_Value with no change notification.
		/// </summary>
		[Category(@"EditableValue")]
		public virtual ThreadRendering Value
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

		[Category(@"EditableValue")]
		public bool IsEnabled
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool IsReadOnly
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool IsHardLocked
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool IsSoftLocked
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool HasSyntaxError
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool HasValue
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public ObservableCollection<ThreadRendering> StandardValues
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

		[Category(@"EditableValue")]
		public bool UseRecentValues
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public bool CanRemoveRecentValues
		{
			get;
			set;
		}

		[Category(@"EditableValue")]
		public ObservableCollection<ThreadRendering> RecentValues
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
				// ThreadRendering.Accurate shows as {Accurate}; the nq specifier drops the quotes.
				string value = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return value;
			}
		}

		#endregion

		#region members

		private bool m_IsDisposed = false;
		private ICommand m_EnterKeyCommand = null;
		private ICommand m_DeleteCommand = null;
		private ThreadRendering m_Value;
		private ObservableCollection<ThreadRendering> m_StandardValues;
		private ObservableCollection<ThreadRendering> m_RecentValues;

		private readonly NativeRenderingObserverReference m_spStandardValuesObserver;
		private readonly NativeRenderingObserverReference m_spRecentValuesObserver;
		protected abstract unsafe void AddCollectionValue(ObservableCollection<ThreadRendering> collection, StandardLayouts.ThreadRenderingValueRecord* spValue);
		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<ThreadRendering> collection, StandardLayouts.ThreadRenderingValueRecord* spValue);
		#endregion
	}
}
