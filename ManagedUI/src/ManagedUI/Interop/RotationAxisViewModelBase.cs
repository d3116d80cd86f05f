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
    #region class RotationAxisViewModelBase
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class RotationAxisViewModelBase
        : IViewModelBase, IDisposable
    {
        // Fields
        public static String IsInvalidPropertyName;

        /// <summary>
        /// These static severity names are separate from the ShapeType wrapper's and must be set
        /// independently.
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
            // A lock on the instance serializes handler list updates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(PropertyChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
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
        /// <remarks>C++ Source: property ISafetyZone::IEditableRotationAxis* RawNativeModel;</remarks>
        [Browsable(false)]
        public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.ISafetyZone.IEditableRotationAxis* RawNativeModel
        {
            // The pointer read goes through the rotation-axis handle; it is valid only before
            // Dispose.
            get
            {
                var ptr = m_spNativeModel.GetRotationAxisPointer();
                GC.KeepAlive(this);
                return ptr;
            }
        }
        #endregion // RawNativeModel

        #region m_spNativeModel
        /// <summary>
        /// Description for var m_spNativeModel
        /// </summary>
        protected readonly RotationAxisHandle m_spNativeModel;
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
        private readonly RotationObserverHandle m_spModelObserver;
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
            // Duplicate destroyers are skipped, so each one runs once on teardown.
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
            // The same order as the shape-type wrapper: properties, then observer, then native
            // model.
            if (disposing)
            {
                try
                {
                    DestroyAllProperties();
                }
                finally
                {
                    try
                    {
                        // The observer goes before the model so no notification targets a freed
                        // model.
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
            // SuppressFinalize follows a complete explicit teardown.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion // Dispose

        #region RaisePropertyChanged
        [SpecialName]
        protected virtual void raise_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // The local copy guards against concurrent removal of the last handler.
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
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion // RaisePropertyChanged

        #region RaiseErrorsChanged
        [SpecialName]
        protected virtual void raise_ErrorsChanged(Object sender, DataErrorsChangedEventArgs e)
        {
            // A snapshot of the handler list keeps the null check and the invocation consistent.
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
    #endregion // class RotationAxisViewModelBase
}
