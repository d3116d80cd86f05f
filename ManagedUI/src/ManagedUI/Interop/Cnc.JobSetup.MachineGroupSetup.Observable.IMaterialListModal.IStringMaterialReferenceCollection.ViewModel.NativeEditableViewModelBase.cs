/*
 * Base view model over a native IEditableListSources model held in a NativeListSourcesHandle, with
 * a separate observer handle. It raises property-change and error notifications through event
 * accessors that lock on the instance. RegisterPropertyDestroyer gathers distinct destroyers into
 * one multicast delegate. Dispose(true) runs OnDispose, then disposes the observer handle, then
 * the model handle. The finally blocks make later steps run even if an earlier one throws.
 */
namespace ManagedUI.Interop
{
    using System;

    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class NativeEditableViewModelBase : global::IViewModelBase, global::System.IDisposable
    {
        public static string IsInvalidPropertyName;

        public static string ErrorSeverity;

        public static string WarningSeverity;

        public static string InformationSeverity;

        /// <summary>
        /// Backing delegate for PropertyChanged, changed only inside the synchronized add and
        /// remove accessors.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler m_PropertyChanged;

        private global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChanged;

        protected readonly global::ManagedUI.Interop.NativeListSourcesHandle m_spNativeModel;

        protected unsafe global::IObservableModelProxy* m_pModelProxy;

        protected bool m_InPropertyDestroyer;

        private readonly global::ManagedUI.Interop.NativeObserverHandle2 m_spModelObserver;

        private bool m_IsDisposed;

        private global::System.Action m_PropertyDestroyer;

        private void InitializePropertyNames()
        {
        }

        public virtual event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on the instance, so two concurrent subscribers cannot both read
            // the old delegate and lose one handler in Combine.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_PropertyChanged = ((global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Combine(this.m_PropertyChanged, value));
                global::System.GC.KeepAlive(this);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_PropertyChanged = ((global::System.ComponentModel.PropertyChangedEventHandler)global::System.Delegate.Remove(this.m_PropertyChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            global::System.ComponentModel.PropertyChangedEventHandler eventHandler;
            // The handler is copied to a local first, so a concurrent removal between the null
            // check and the call cannot produce a null invocation.
            eventHandler = this.m_PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            // The sender is always this view model, whichever subclass raised it.
            this.raise_PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public virtual bool HasErrors
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }

        public virtual event global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Same locking as PropertyChanged, applied to the error-notification delegate.
                this.m_ErrorsChanged = ((global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs>)global::System.Delegate.Combine(this.m_ErrorsChanged, value));
                global::System.GC.KeepAlive(this);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_ErrorsChanged = ((global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs>)global::System.Delegate.Remove(this.m_ErrorsChanged, value));
                global::System.GC.KeepAlive(this);
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, global::System.ComponentModel.DataErrorsChangedEventArgs e)
        {
            global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> eventHandler;
            // Local copy guards the null check against a concurrent unsubscribe.
            eventHandler = this.m_ErrorsChanged;
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, e);
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            this.raise_ErrorsChanged(this, new global::System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        public bool IsInvalid
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }

        [global::System.ComponentModel.Browsable(false)]
        public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* RawNativeModel
        {
            get
            {
                global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* result;
                result = this.m_spNativeModel.@get();
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        protected void RegisterPropertyDestroyer(global::System.Action destroyer)
        {
            // Delegate equality means the same method on the same target. For example, registering
            // A, B, then A again leaves the list as A, B. With an empty list, Combine returns the
            // destroyer itself.
            if (this.m_PropertyDestroyer == null || global::System.Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), (object)destroyer) == -1)
            {
                this.m_PropertyDestroyer = ((global::System.Action)global::System.Delegate.Combine(this.m_PropertyDestroyer, destroyer));
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, this class releases nothing.
            if (disposing)
            {
                try
                {
                    // OnDispose runs first, while both handles are still live.
                    this.OnDispose();
                }
                finally
                {
                    try
                    {
                        this.m_spModelObserver.Dispose();
                    }
                    finally
                    {
                        // The model handle is disposed last, after its observer, and even if the
                        // observer's disposal throws.
                        this.m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed once explicit disposal has finished.
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }
    }
}
