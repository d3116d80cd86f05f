/*
 * Underlies view models backed by a native model: it keeps the native model reference and a model
 * observer reference, raises PropertyChanged and ErrorsChanged, and gathers property destroyer
 * callbacks into one delegate. RawNativeModel returns the model pointer read through
 * m_spNativeModel. Dispose() enters the virtual Dispose(true), so the shown derived editors run
 * their steps first and this class's cleanup last; Dispose(false) does nothing here.
 */
using System;
using System.ComponentModel;
using IEditableThreadRendering = Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering;

namespace ManagedUI.Interop
{
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public partial class ViewModelBase : IViewModelBase, IDisposable
	{

		#region Dispose
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					PrivateDispose();
				}
				finally
				{
					try
					{
						// The observer is disposed before the native model, and the nested finally
						// still disposes the model if that throws.
						m_spModelObserver.Dispose();
					}
					finally
					{
						try
						{
							m_spNativeModel.Dispose();
						}
						finally
						{
						}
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

		#endregion

		#region ctor
		#endregion

		#region IViewModelBase
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// With no subscribers the event is null and the call does nothing.
			if (PropertyChanged != null)
			{
				PropertyChanged(sender, e);
			}
		}

		public virtual void RaisePropertyChanged(string propertyName)
		{
			raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		public virtual bool HasErrors
		{
			get;
		}

		public virtual event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;
		protected virtual void raise_ErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
		{
			if (ErrorsChanged != null)
			{
				ErrorsChanged(sender, e);
			}
		}

		public void RaiseErrorsChanged(string propertyName)
		{
			raise_ErrorsChanged(this, new System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
		}

		public bool IsInvalid
		{
			get;
		}

		#endregion

		/// <summary>
		/// These static fields have no initializer, so they are null until assigned.
		/// </summary>
		public static string IsInvalidPropertyName;
		public static string ErrorSeverity;
		public static string WarningSeverity;
		public static string InformationSeverity;

		#region protected member methods
		#endregion




		#region custom code is provided below

		[Browsable(false)]
		public unsafe IEditableThreadRendering* RawNativeModel
		{
			get
			{
				IEditableThreadRendering* value = m_spNativeModel.GetModelPointer();
				GC.KeepAlive(this);
				return value;
			}
		}

		#endregion
		#region deligate registration
		protected void RegisterPropertyDestroyer(Action destroyer)
		{
			// Delegates compare equal when target and method match, so a destroyer already in the
			// invocation list is not added again; registering the same instance method twice keeps
			// one entry. Delegate.Combine with a null first argument returns the destroyer itself.
			if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
			{
				m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
			}
			GC.KeepAlive(this);
		}

		private Action m_PropertyDestroyer;
		#endregion
		#region members

		protected readonly NativeModelReference2 m_spNativeModel;
		protected unsafe IObservableModelProxy* m_pModelProxy;
		protected bool m_InPropertyDestroyer = false;


		bool m_IsDisposed = false;
		readonly NativeObserverReference m_spModelObserver;

		#endregion
	}

}
