using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using StandardLayouts;

namespace ManagedUI.Interop
{
	/// <summary>
	/// Native-backed base of the view models whose model has no typed handle: it holds the host model
	/// and an observer on it, and raises PropertyChanged with the name of each child that changes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NotifyingViewModelBase : IViewModelBase, IDisposable
	{
		#region ctor
		protected unsafe NotifyingViewModelBase(NativeTarget* model, IObservableModelProxy* proxy)
		{
			m_spNativeModel = new NativeObjectHandle(model);
			m_pModelProxy = proxy;
			m_spModelObserver = new ModelObserver(new NativeObserverCallbacks { OnChanged = OnModelChanged }.Attach<NativeObserverTarget>(model));
		}
		#endregion

		public virtual event PropertyChangedEventHandler PropertyChanged;

		public virtual void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The host calls this with the name of the child that changed.
		/// </summary>
		protected virtual void OnModelChanged(string name)
		{
			RaisePropertyChanged(name);
		}

		[Browsable(false)]
		public unsafe NativeTarget* RawNativeModel
		{
			get
			{
				NativeTarget* value = m_spNativeModel.GetTarget();
				GC.KeepAlive(this);
				return value;
			}
		}

		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Runs the property destroyers once, then takes the observer off the host.
		/// </summary>
		private unsafe void Destroy()
		{
			if (!m_IsDisposed)
			{
				try
				{
					m_PropertyDestroyer?.Invoke();
				}
				finally
				{
					global::Module1.DetachObserverTarget(m_spModelObserver.op_MemberSelection());
					m_spModelObserver.reset();
					m_IsDisposed = true;
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
				}
				finally
				{
					try
					{
						m_spModelObserver.Dispose();
					}
					finally
					{
						m_spNativeModel.Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		protected readonly NativeObjectHandle m_spNativeModel;
		protected unsafe IObservableModelProxy* m_pModelProxy;
		protected bool m_InPropertyDestroyer;
		private readonly ModelObserver m_spModelObserver;
		private bool m_IsDisposed;
		private Action m_PropertyDestroyer;
	}
}
