/*
 * Holds the state a Position editor binds to: the value, standard and recent collections, commands
 * and lock and error flags, plus two handles for the native standard and recent lists. Derived
 * classes supply AddCollectionValue and RemoveCollectionValue to map native records into the
 * collections. Explicit disposal releases both native lists and resets their handles, runs the
 * inherited disposal, and only then disposes the handles; the finalizer path only forwards to the
 * base.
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
	public abstract partial class PositionValueEditorBase : EditablePositionViewModelBase, IDisposable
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
					// The nested try/finally blocks let each later step run even when an earlier
					// one throws, so a failure in the base does not skip disposing either handle.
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
			// The lists are released only once, so a second call leaves the state unchanged.
			if (!m_IsDisposed)
			{
				// Each list is released through the pointer its handle returns and the handle is
				// then reset, the standard list before the recent one.
				NativeMethods.ReleaseValueList(m_spStandardValuesObserver.op_MemberSelection());
				m_spStandardValuesObserver.reset();
				NativeMethods.ReleaseValueList(m_spRecentValuesObserver.op_MemberSelection());
				m_spRecentValuesObserver.reset();
				// Dispose code for this instance
				m_IsDisposed = true;
			}
		}


		#endregion

		#region ctor
		#endregion

		#region IViewModelBase
		[Category(@"EditableValue")]
		public bool IsEnabled
		{
			get;
			set;
		}
		#endregion
		#region member properties.
		[Category(@"EditableValue")]
		[DisplayName(@"EnterKeyCommand")]
		public ICommand EnterKeyCommand
		{
			get
			{
				return m_EnterKeyCommand;
			}
		}


		private void DestroyEnterKeyCommandProperty()
		{
			// The inherited flag is set first, so it is already true when PropertyChanged
			// subscribers run below.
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
		/// Virtual so a derived editor can replace the storage; this version only reads and writes
		/// m_Value and raises no change.
		/// </summary>
		[Category(@"EditableValue")]
		public virtual Position Value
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
		public ObservableCollection<Position> StandardValues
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
		public ObservableCollection<Position> RecentValues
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
				// Value is read through the virtual property, so an override's value shows;
				// Position.Automatic appears as {Automatic}, unquoted because of nq.
				string value = "{" + Value.ToString() + "}";
				GC.KeepAlive(this);
				return value;
			}
		}

		#endregion

		#region members

		/// <summary>
		/// Private, so a derived editor's flag of the same name is a separate field and each level
		/// guards its own cleanup.
		/// </summary>
		private bool m_IsDisposed = false;
		private ICommand m_EnterKeyCommand = null;
		private ICommand m_DeleteCommand = null;
		private Position m_Value;
		private ObservableCollection<Position> m_StandardValues;
		private ObservableCollection<Position> m_RecentValues;

		private readonly ValueProxyHandle m_spStandardValuesObserver;
		private readonly ValueProxyHandle m_spRecentValuesObserver;
		protected abstract unsafe void AddCollectionValue(ObservableCollection<Position> collection, StandardLayouts.PositionValueRecord* spValue);
		protected abstract unsafe void RemoveCollectionValue(ObservableCollection<Position> collection, StandardLayouts.PositionValueRecord* spValue);
		#endregion
	}
}
