/*
 * Two parallel base classes give native-backed view models change and error notification, access
 * to the native model and an ordered teardown. One is typed for preview settings handles and the
 * other for fixture preview settings handles. Subscriptions are added and removed under a lock on
 * the instance, while raising copies the delegate first and calls it outside that lock. Derived
 * view models register per-property destroyers, each at most once, into a single multicast
 * delegate. Dispose(true) calls DisposeModel, then disposes the observer handle, then the native
 * model handle, placing each later step in a finally block.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Base view model that wraps a native preview settings model.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeModelViewModelBase : IViewModelBase, IDisposable
    {
        /// <summary>
        /// Static fields, so one value is shared by all instances of this class; the fixture base
        /// keeps its own separate set.
        /// </summary>
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        /// <summary>
        /// Handle to the native model record; RawNativeModel reads through it on each access, and
        /// it is disposed last in Dispose(bool).
        /// </summary>
        protected readonly global::PreviewSettingsHandle m_spNativeModel;
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        /// <summary>
        /// Derived destroyers set this to true at their start.
        /// </summary>
        protected bool m_InPropertyDestroyer;
        private readonly global::PreviewObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        /// <summary>
        /// Multicast chain of per-property destroyers built by RegisterPropertyDestroyer; each
        /// target and method pair appears in it at most once.
        /// </summary>
        private Action m_PropertyDestroyer;

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized on an instance accessor takes a lock on this, so concurrent subscribe
            // and unsubscribe calls cannot lose an update to the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged -= value;
            }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local means an unsubscribe on another thread after the null check
            // cannot leave a null delegate to invoke; handlers run outside the accessor lock.
            var handler = m_PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            // A new PropertyChangedEventArgs is built for each call, with this as the sender.
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged -= value;
            }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            // Same local-copy pattern as raise_PropertyChanged.
            var handler = m_ErrorsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Gets the wrapped native model.
        /// </summary>
        [Browsable(false)]
        public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* RawNativeModel
        {
            get
            {
                // Not cached: each read goes through the handle, which dereferences its record.
                return m_spNativeModel.GetNativeModel();
            }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Delegate equality compares target and method, so the same instance method is added
            // only once. With A and B registered, adding A again finds index 0 and is skipped,
            // while adding C extends the chain to A, B, C. The null test covers the first
            // registration, when there is no chain to search.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer += destroyer;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each later step sits in a finally, so if DisposeModel throws, both handles are
                // still disposed before the exception propagates.
                try
                {
                    DisposeModel();
                }
                finally
                {
                    try
                    {
                        // The observer handle is disposed before the native model handle.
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
            // Suppresses finalization after explicit disposal; Dispose(bool) does nothing when
            // disposing is false.
            GC.SuppressFinalize(this);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Base view model that wraps a native fixture preview settings model.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class NativeFixtureModelViewModelBase : IViewModelBase, IDisposable
    {
        /// <summary>
        /// Same layout and behaviour as NativeModelViewModelBase, typed for
        /// FixturePreviewSettingsHandle and FixturePreviewObserverHandle, with its own separate
        /// static strings.
        /// </summary>
        public static string IsInvalidPropertyName;
        public static string ErrorSeverity;
        public static string WarningSeverity;
        public static string InformationSeverity;

        private PropertyChangedEventHandler m_PropertyChanged;
        private EventHandler<DataErrorsChangedEventArgs> m_ErrorsChanged;
        /// <summary>
        /// Its RawNativeModel returns IFixturePreviewSettings, which
        /// FixturePreviewSettingsViewModel passes to NativeBridge.Child when it looks up
        /// IsContentEnabled.
        /// </summary>
        protected readonly global::FixturePreviewSettingsHandle m_spNativeModel;
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly global::FixturePreviewObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        private Action m_PropertyDestroyer;

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Locks on this instance, as in the preview base.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_PropertyChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_PropertyChanged -= value;
            }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The local copy guards against an unsubscribe between the null check and the call.
            var handler = m_PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_ErrorsChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_ErrorsChanged -= value;
            }
        }

        protected virtual void raise_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            var handler = m_ErrorsChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            raise_ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets the wrapped native model.
        /// </summary>
        [Browsable(false)]
        public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* RawNativeModel
        {
            get
            {
                return m_spNativeModel.GetNativeModel();
            }
        }

        protected void RegisterPropertyDestroyer(Action destroyer)
        {
            // Skips a destroyer that is already in the chain, as in the preview base.
            if (m_PropertyDestroyer == null || Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == -1)
            {
                m_PropertyDestroyer += destroyer;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Same order and finally nesting as the preview base: DisposeModel, then the
                // observer handle, then the native model handle.
                try
                {
                    DisposeModel();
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
            // Suppresses finalization after explicit disposal.
            GC.SuppressFinalize(this);
        }
    }
}
