//---------------------------------------------------------------------------
// Contents: Generated View Model C++/CLI wrapper classes for MachineGroupSetup/SafetyZone related editable values.
//---------------------------------------------------------------------------

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;


namespace ManagedUI.Interop
{
    #region class ShapeTypeViewModelBase
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class ShapeTypeViewModelBase
        : IViewModelBase, IDisposable
    {
        // Fields
        public static String IsInvalidPropertyName;

        /// <summary>
        /// Severity names are shared static strings for error reporting across all instances; they
        /// are null until something assigns them.
        /// </summary>
        public static String ErrorSeverity;

        public static String WarningSeverity;

        public static String InformationSeverity;

        // Events
        private PropertyChangedEventHandler PropertyChangedEvent;

        private EventHandler<DataErrorsChangedEventArgs> ErrorsChangedEvent;


        // Properties
        #region IsInvalid
        /// <summary>
        /// Gets the IsInvalid property
        /// </summary>
        /// <remarks>C++ Source: property bool IsInvalid { bool get(); }</remarks>
        public bool IsInvalid
        {
            get;
        }
        #endregion // IsInvalid

        #region PropertyChanged
        /// <summary>
        /// Description for event PropertyChanged
        /// </summary>
        /// <remarks>C++ Source: event PropertyChangedEventHandler^ PropertyChanged;</remarks>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged.
                PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(PropertyChangedEvent, value);
            }
        }
        #endregion // PropertyChanged

        #region HasErrors
        /// <summary>
        /// Gets the HasErrors property
        /// </summary>
        /// <remarks>C++ Source: property bool HasErrors { virtual bool get(); }</remarks>
        public virtual bool HasErrors
        {
            get;
        }
        #endregion // HasErrors

        #region ErrorsChanged
        /// <summary>
        /// Description for event ErrorsChanged
        /// </summary>
        /// <remarks>C++ Source: event EventHandler<DataErrorsChangedEventArgs^>^ ErrorsChanged;</remarks>
        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ErrorsChangedEvent = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Combine(ErrorsChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ErrorsChangedEvent = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(ErrorsChangedEvent, value);
            }
        }
        #endregion // ErrorsChanged

        #region RawNativeModel
        /// <summary>
        /// Gets the RawNativeModel property
        /// </summary>
        /// <remarks>C++ Source: property ISafetyZone::IEditableShapeType* RawNativeModel;</remarks>
        [Browsable(false)]
        public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableShapeType* RawNativeModel
        {
            // The handle does the dereference; KeepAlive holds this wrapper, and with it the
            // handle, until the read completes.
            get
            {
                var ptr = m_spNativeModel.GetShapeTypePointer();
                GC.KeepAlive(this);
                return ptr;
            }
        }
        #endregion // RawNativeModel

        #region m_spNativeModel
        /// <summary>
        /// Description for var m_spNativeModel
        /// </summary>
        protected readonly ShapeTypeHandle m_spNativeModel;
        #endregion // m_spNativeModel

        #region m_pModelProxy
        /// <summary>
        /// Description for var m_pModelProxy
        /// </summary>
        protected unsafe IObservableModelProxy* m_pModelProxy;
        #endregion // m_pModelProxy

        #region m_InPropertyDestroyer
        /// <summary>
        /// Description for var m_InPropertyDestroyer
        /// </summary>
        protected bool m_InPropertyDestroyer;
        #endregion // m_InPropertyDestroyer

        #region m_spModelObserver
        /// <summary>
        /// Description for var m_spModelObserver
        /// </summary>
        private readonly NativeObserverHandle2 m_spModelObserver;
        #endregion // m_spModelObserver
        #region m_IsDisposed
        private bool m_IsDisposed;
        #endregion // m_IsDisposed

        #region m_PropertyDestroyer
        /// <summary>
        /// Description for property PropertyDestroyer
        /// </summary>
        private Action m_PropertyDestroyer;
        #endregion // m_PropertyDestroyer

        /***************** Methods *************************************************************************************************/

        #region RegisterPropertyDestroyer
        /// <summary>
        /// Description for method RegisterPropertyDestroyer
        /// </summary>
        /// <remarks>C++ Source: void RegisterPropertyDestroyer(Action^ destroyer);</remarks>
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Registering the same destroyer twice is ignored, so teardown runs each destroyer
            // once.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer = (Action)Delegate.Combine(m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }
        #endregion // RegisterPropertyDestroyer

        #region Dispose
        /// <summary>
        /// Description for method Dispose
        /// </summary>
        /// <remarks>
        /// C++ Source:
        /// ---------------------------------
        ///     protected:
        ///         virtual void Dispose(bool disposing);
        /// 
        /// </remarks>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Properties are destroyed first, while the native model is still valid, then the
            // observer, then the model itself.
            if (disposing)
            {
                try
                {
                    // A throw here still lets the finally blocks release the observer and the
                    // native model.
                    DestroyAllProperties();
                }
                finally
                {
                    try
                    {
                        // The observer is released before the model it watches, so it never refers
                        // to a freed model.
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
        #endregion // Dispose

#pragma warning disable 693
        #region Dispose
        /// <summary>
        /// Description for method Dispose
        /// </summary>
        /// <remarks>C++ Source: void Dispose();</remarks>
        public void Dispose()
        {
            this.Dispose(true /*disposing*/);
            // Finalization is suppressed only after a full disposal; on the finalizer path
            // Dispose(false) does nothing at this level.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion // Dispose

        #region RaisePropertyChanged
        [SpecialName]
        protected virtual void raise_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local avoids a race in which the last handler is removed between the
            // null check and the call.
            PropertyChangedEventHandler evt = PropertyChangedEvent;
            if (evt != null)
                evt(sender, e);
        }

        /// <summary>
        /// Description for method RaisePropertyChanged
        /// </summary>
        /// <remarks>C++ Source: virtual void RaisePropertyChanged(String^ propertyName);</remarks>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The sender is always this wrapper, not the native model.
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion // RaisePropertyChanged

        #region RaiseErrorsChanged
        [SpecialName]
        protected virtual void raise_ErrorsChanged(Object sender, DataErrorsChangedEventArgs e)
        {
            // Copied to a local for the same reason as PropertyChangedEvent: unsubscription can
            // run concurrently.
            EventHandler<DataErrorsChangedEventArgs> evt = ErrorsChangedEvent;
            if (evt != null)
                evt(sender, e);
        }

        /// <summary>
        /// Description for method RaiseErrorsChanged
        /// </summary>
        /// <remarks>C++ Source: void RaiseErrorsChanged(String^ propertyName);</remarks>
        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        #endregion // RaiseErrorsChanged
#pragma warning restore 693
    }
    #endregion // class ShapeTypeViewModelBase
}
