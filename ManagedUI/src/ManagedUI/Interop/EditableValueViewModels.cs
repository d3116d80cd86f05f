/*
 * EditableTypedValueViewModel<T> mirrors one host editable value. The constructor creates the
 * standard and recent collections, attaches an observer to each host list, copies the host's value
 * and flags, and builds the Enter and delete commands. Each host change notification re-runs the
 * full copy before the base is told. Enter writes Value to the host through HostValue, while the
 * bool subclass writes on every set that differs from the host. Dispose detaches both observers,
 * then disposes the base, then the two observer handles, each step in a finally so a throw in one
 * still lets the next run.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using Host;
using QuameFen.MVVM;
using StandardLayouts;

namespace ManagedUI.Interop
{
	/// <summary>
	/// Editor of one of the host's editable values: shows its value and flags, mirrors its standard
	/// and recent values, and writes the value back to the host on Enter.
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public class EditableTypedValueViewModel<T> : NotifyingViewModelBase
	{
		private bool m_IsDisposed;
		private ICommand m_EnterKeyCommand;
		private ICommand m_DeleteCommand;
		private readonly ModelObserver m_spStandardValuesObserver;
		private readonly ModelObserver m_spRecentValuesObserver;

		protected unsafe EditableTypedValueViewModel(NativeTarget* model)
			: base(model, null)
		{
			StandardValues = new ObservableCollection<T>();
			RecentValues = new ObservableCollection<T>();
			// Each entry is turned into a T through NativeBridge.ValueOf and a cast; Remove drops
			// only the first item equal to it and does nothing when none is equal, so with two
			// equal entries in the list one remains after a single removal.
			m_spStandardValuesObserver = new ModelObserver(NativeBridge.ObserveValues<NativeObserverTarget>(model, false, value => StandardValues.Add((T)NativeBridge.ValueOf((void*)value)), value => StandardValues.Remove((T)NativeBridge.ValueOf((void*)value))));
			m_spRecentValuesObserver = new ModelObserver(NativeBridge.ObserveValues<NativeObserverTarget>(model, true, value => RecentValues.Add((T)NativeBridge.ValueOf((void*)value)), value => RecentValues.Remove((T)NativeBridge.ValueOf((void*)value))));
			CopyFromHost();
			m_EnterKeyCommand = new DelegateCommand(() => HostValue.Set(Value));
			// This command uses the model pointer from the constructor rather than RawNativeModel.
			m_DeleteCommand = new DelegateCommand<T>(value => NativeBridge.RemoveRecentValue(model, value));
			RegisterPropertyDestroyer(DestroyEnterKeyCommandProperty);
			RegisterPropertyDestroyer(DestroyDeleteCommandProperty);
		}

		/// <summary>
		/// Looked up again on every read, not cached.
		/// </summary>
		protected unsafe Value HostValue => (Value)Model.Of(RawNativeModel);

		/// <summary>
		/// Copies the host's value and flags.
		/// </summary>
		private void CopyFromHost()
		{
			Value host = HostValue;
			Value = (T)host.Get();
			IsEnabled = host.IsEnabled;
			IsReadOnly = host.IsReadOnly;
			IsHardLocked = host.IsHardLocked;
			IsSoftLocked = host.IsSoftLocked;
			HasSyntaxError = host.HasSyntaxError;
			HasValue = host.HasValue;
			UseRecentValues = host.UseRecentValues;
			CanRemoveRecentValues = host.CanRemoveRecentValues;
		}

		protected override void OnModelChanged(string name)
		{
			CopyFromHost();
			base.OnModelChanged(name);
		}

		[Category("EditableValue")] public ICommand EnterKeyCommand => m_EnterKeyCommand;

		[Category("EditableValue")] public ICommand DeleteCommand => m_DeleteCommand;

		/// <summary>
		/// The field is cleared before PropertyChanged is raised, so bindings that re-read
		/// EnterKeyCommand see null; only afterwards is the old command disposed, and only if it
		/// implements IDisposable.
		/// </summary>
		private void DestroyEnterKeyCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand oldValue = m_EnterKeyCommand;
			m_EnterKeyCommand = null;
			RaisePropertyChanged("EnterKeyCommand");
			(oldValue as IDisposable)?.Dispose();
			GC.KeepAlive(this);
		}

		private void DestroyDeleteCommandProperty()
		{
			m_InPropertyDestroyer = true;
			ICommand oldValue = m_DeleteCommand;
			m_DeleteCommand = null;
			RaisePropertyChanged("DeleteCommand");
			(oldValue as IDisposable)?.Dispose();
			GC.KeepAlive(this);
		}

		[Category("EditableValue")] public virtual T Value { get; set; }
		[Category("EditableValue")] public bool IsEnabled { get; set; }
		[Category("EditableValue")] public bool IsReadOnly { get; set; }
		[Category("EditableValue")] public bool IsHardLocked { get; set; }
		[Category("EditableValue")] public bool IsSoftLocked { get; set; }
		[Category("EditableValue")] public bool HasSyntaxError { get; set; }
		[Category("EditableValue")] public bool HasValue { get; set; }
		[Category("EditableValue")] public ObservableCollection<T> StandardValues { get; set; }
		[Category("EditableValue")] public bool UseRecentValues { get; set; }
		[Category("EditableValue")] public bool CanRemoveRecentValues { get; set; }
		[Category("EditableValue")] public ObservableCollection<T> RecentValues { get; set; }

		/// <summary>
		/// For example an EditableIntViewModel holding 7 shows {7}, and a null string shows {}.
		/// </summary>
		protected virtual string DebuggerDisplay => "{" + Value + "}";

		/// <summary>
		/// Detaches both list observers before resetting their handles.
		/// </summary>
		private unsafe void ReleaseValueObservers()
		{
			// m_IsDisposed makes this run once; each handle's target is detached from the host
			// before the handle is reset, standard list first.
			if (!m_IsDisposed)
			{
				global::Module1.DetachObserverTarget(m_spStandardValuesObserver.op_MemberSelection());
				m_spStandardValuesObserver.reset();
				global::Module1.DetachObserverTarget(m_spRecentValuesObserver.op_MemberSelection());
				m_spRecentValuesObserver.reset();
				m_IsDisposed = true;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Disposing false only forwards to the base; the observers are left alone.
			if (disposing)
			{
				try
				{
					ReleaseValueObservers();
				}
				finally
				{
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
							m_spStandardValuesObserver.Dispose();
						}
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}

	public class EditableDoubleViewModel : EditableTypedValueViewModel<double>
	{
		public unsafe EditableDoubleViewModel(NativeTarget* model) : base(model) { }
	}

	public class EditableBoolViewModel : EditableTypedValueViewModel<bool?>
	{
		public unsafe EditableBoolViewModel(NativeTarget* model) : base(model) { }

		/// <summary>
		/// A switched value (a check box, a tree item's expansion) has no Enter: it reaches the host
		/// when it differs from the host's.
		/// </summary>
		public override bool? Value
		{
			get => base.Value;
			set
			{
				base.Value = value;
				// object.Equals compares the boxed values, so true against true skips the write
				// while null against false writes. CopyFromHost also sets Value through this
				// override, but it sets the value just read from the host, so the comparison finds
				// them equal and no write follows.
				if (!Equals(HostValue.Get(), value))
				{
					HostValue.Set(value);
				}
			}
		}
	}

	public class EditableStringViewModel : EditableTypedValueViewModel<string>
	{
		public unsafe EditableStringViewModel(NativeTarget* model) : base(model) { }
	}

	/// <summary>
	/// Because CopyFromHost casts the host's boxed value to T, an int view model needs the host to
	/// hold a boxed int; a boxed double there would make the cast throw.
	/// </summary>
	public class EditableIntViewModel : EditableTypedValueViewModel<int>
	{
		public unsafe EditableIntViewModel(NativeTarget* model) : base(model) { }
	}

	public class EditableColorViewModel : EditableTypedValueViewModel<System.Drawing.Color>
	{
		public unsafe EditableColorViewModel(NativeTarget* model) : base(model) { }
	}
}
