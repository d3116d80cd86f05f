/*
 * Base view model over a native IMaterialListModal held in a NativeMaterialListHandle, with a
 * ListObserverHandle observer. It provides locked event subscription for PropertyChanged and
 * ErrorsChanged. It keeps one multicast delegate of distinct property destroyers and a helper that
 * wraps a native material collection. Dispose(true) runs OnDispose, then disposes the observer,
 * then the model handle, with each step in a finally.
 */
namespace ManagedUI.Interop
{
    using System;

    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class NativeViewModelBase : global::IViewModelBase, global::System.IDisposable
    {
        public static string IsInvalidPropertyName;

        public static string ErrorSeverity;

        public static string WarningSeverity;

        public static string InformationSeverity;

        /// <summary>
        /// Only the synchronized accessors below write this delegate.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler m_PropertyChanged;

        private global::System.EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> m_ErrorsChanged;

        protected readonly global::NativeMaterialListHandle m_spNativeModel;

        protected unsafe global::IObservableModelProxy* m_pModelProxy;

        protected bool m_InPropertyDestroyer;

        private readonly global::ListObserverHandle m_spModelObserver;

        private bool m_IsDisposed;

        private global::System.Action m_PropertyDestroyer;

        private void InitializePropertyNames()
        {
        }

        public virtual event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Combine under the instance lock keeps concurrent subscriptions from overwriting
                // each other.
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
            // Reading into a local means a handler removed on another thread after the check is
            // still called once rather than causing a null reference.
            eventHandler = this.m_PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, e);
            }
        }

        public virtual void RaisePropertyChanged(string propertyName)
        {
            // Wraps the name in new event args with this instance as sender.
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
                // Locked like PropertyChanged so error subscriptions are not lost under
                // concurrency.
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
            eventHandler = this.m_ErrorsChanged;
            if (eventHandler != null)
            {
                eventHandler.Invoke(sender, e);
            }
        }

        public bool IsInvalid
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }

        [global::System.ComponentModel.Browsable(false)]
        public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* RawNativeModel
        {
            get
            {
                global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* result;
                // The pointer comes from GetListNativePointer on the model handle rather than a
                // slot read.
                result = this.m_spNativeModel.GetListNativePointer();
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        protected void RegisterPropertyDestroyer(global::System.Action destroyer)
        {
            // Skips a destroyer whose method and target already appear in the invocation list, so
            // each destroyer runs at most once per invocation of the combined delegate.
            if (this.m_PropertyDestroyer == null || global::System.Array.LastIndexOf(this.m_PropertyDestroyer.GetInvocationList(), (object)destroyer) == -1)
            {
                this.m_PropertyDestroyer = ((global::System.Action)global::System.Delegate.Combine(this.m_PropertyDestroyer, destroyer));
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The finalizer path does nothing in this class.
            if (disposing)
            {
                try
                {
                    // Subclass cleanup runs before either handle is released.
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
                        // The native model is released after its observer, and still released if
                        // disposing the observer throws.
                        this.m_spNativeModel.Dispose();
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization after the explicit path has released both handles.
            global::System.GC.SuppressFinalize(this);
            global::System.GC.KeepAlive(this);
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            // The sender is always this instance.
            this.raise_ErrorsChanged(this, new global::System.ComponentModel.DataErrorsChangedEventArgs(propertyName));
        }

        protected unsafe void SetMaterialCollection(ref global::NativeMaterialCollection field, global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReferenceCollection* collection)
        {
            // Reinterprets the collection pointer as NativeMaterialReferences and stores a new
            // NativeMaterialCollection in the caller's field. Any previous value of the field is
            // overwritten without being disposed.
            field = new global::NativeMaterialCollection((global::NativeMaterialReferences*)collection);
        }
    }
}
