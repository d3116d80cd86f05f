/*
 * Base view model around a native editable cylindrical anchor model. It holds the native model
 * handle and a model observer handle. It implements PropertyChanged and ErrorsChanged with
 * synchronized add and remove over private delegate fields. It keeps a list of property destroyer
 * callbacks in which no callback appears twice. Dispose(true) releases the model, then the
 * observer handle, then the model handle, and the public Dispose also suppresses finalization.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows;
    using IEditableCylindricalStockAnchorType = Cnc.JobSetup.MachineGroupSetup.Observable.IStockSetup.IEditableCylindricalStockAnchorType;

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeBackedViewModel : IViewModelBase, IDisposable
    {
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        // Templates Events
        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;

        // Native Model
        protected readonly NativeAnchorHandle m_spNativeModel;
        protected unsafe IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Derived classes set this flag in their property destroyer methods before clearing a
        /// command.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly NativeModelObserver2 m_spModelObserver;

        // IDisposable
        private bool m_IsDisposed;
        /// <summary>
        /// Multicast list of destroyer callbacks. RegisterPropertyDestroyer keeps each callback in
        /// it at most once.
        /// </summary>
        private Action m_PropertyDestroyer;

        // Events

        /// <summary>
        /// Raised when a property on this object has a new value
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so two concurrent subscriptions cannot lose a
            // handler while Combine builds the new delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_PropertyChanged = (PropertyChangedEventHandler) MulticastDelegate.Combine(this.m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PropertyChanged = (PropertyChangedEventHandler) MulticastDelegate.Remove(this.m_PropertyChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the event named PropertyChanged
        /// </summary>
        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local makes the null check and the call use the same delegate, even if
            // a handler is removed on another thread in between.
            PropertyChangedEventHandler handler = this.m_PropertyChanged;
            if (handler != null)
            {
                handler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the specified property.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The sender is always this object. A null or empty name is passed on as given, which
            // WPF treats as all properties changing.
            this.raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Indicates whether this object has validation errors.
        /// </summary>
        public virtual bool HasErrors
        {
            // Get-only auto-property, so it can be assigned only in a constructor or initializer;
            // IsInvalid works the same way.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Raised when the validation errors for a property on this object change.
        /// </summary>
        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) MulticastDelegate.Combine(this.m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_ErrorsChanged = (EventHandler<DataErrorsChangedEventArgs>) MulticastDelegate.Remove(this.m_ErrorsChanged, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raises the event named ErrorsChanged
        /// </summary>
        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // As in raise_PropertyChanged, the local copy keeps the check and the call on one
            // delegate.
            EventHandler<DataErrorsChangedEventArgs> handler = this.m_ErrorsChanged;
            if (handler != null)
            {
                handler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Raises ErrorsChanged for the specified property.
        /// </summary>
        public void RaiseErrorsChanged(string propertyName)
        {
            this.raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Indicates whether this object is invalid.
        /// </summary>
        public bool IsInvalid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
        }

        /// <summary>
        /// Gets the native model for this instance.
        /// </summary>
        [Browsable(false)]
        public unsafe IEditableCylindricalStockAnchorType* RawNativeModel
        {
            get
            {
                // KeepAlive keeps this wrapper, and with it the handle, reachable until the
                // pointer has been read.
                IEditableCylindricalStockAnchorType* model = this.m_spNativeModel.@get();
                GC.KeepAlive(this);
                return model;
            }
        }

        /// <summary>
        /// Registers a property destroyer callback.
        /// </summary>
        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // The callback is added only when the list is empty or lacks it. Delegate equality
            // compares target and method, so registering this.DestroyX twice leaves one entry.
            if ((this.m_PropertyDestroyer == null) || (Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), destroyer) == -1))
            {
                this.m_PropertyDestroyer = (Action) MulticastDelegate.Combine(this.m_PropertyDestroyer, destroyer);
            }
            GC.KeepAlive(this);
        }

        // Destructor support

        /// <summary>
        /// Destroys this wrapper.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // Only the disposing path releases anything. With false, this method does nothing.
            if (isDisposing == true)
            {
                try
                {
                    // ReleaseModel runs first, then the observer handle and the model handle are
                    // disposed. Nested finally blocks make each later step run even if an earlier
                    // one throws.
                    this.ReleaseModel();
                }
                finally
                {
                    try
                    {
                        this.m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        this.m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after full disposal, so the runtime does not finalize this object later.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
