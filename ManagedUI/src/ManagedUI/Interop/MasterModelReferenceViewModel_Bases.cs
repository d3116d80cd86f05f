/*
 * Two base classes give the native-backed view models their shared plumbing: a synchronized
 * PropertyChanged event, an ErrorsChanged event, a chain of registered property destroyers and
 * ownership of two native handles. Derived view models read their native object through
 * RawNativeModel, raise notifications through RaisePropertyChanged and register their destroyers
 * in the constructor. On an explicit Dispose the base releases the native model and then disposes
 * the observer handle and the model handle, each step guarded so later ones still run, while
 * Dispose(false) does nothing. The two classes differ in the native interface and handle types
 * they hold, and only the first builds reference collections.
 */
namespace ManagedUI.Interop
{
   using System;
   using System.ComponentModel;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
   public partial class NativeModelViewModelBase2 : global::IViewModelBase, global::System.IDisposable {
      #region PropertyNames
      public static global::System.String IsInvalidPropertyName;
      public static global::System.String ErrorSeverity;
      public static global::System.String WarningSeverity;
      public static global::System.String InformationSeverity;
      #endregion
      #region NotifyPropertyChanged
      /// <summary>
      /// Backing delegate for PropertyChanged, kept private so every raise goes through
      /// raise_PropertyChanged.
      /// </summary>
      private PropertyChangedEventHandler m_PropertyChanged;
      public virtual event PropertyChangedEventHandler PropertyChanged {
         // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
         // cannot lose a handler while the delegate is being combined.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            m_PropertyChanged += value;
            GC.KeepAlive(this);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            m_PropertyChanged -= value;
            GC.KeepAlive(this);
         }
      }
      [SpecialName]
      protected virtual void raise_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e) {
         // Copies the delegate to a local first, so an unsubscribe on another thread between the
         // null check and the call cannot cause a null invocation.
         global::System.ComponentModel.PropertyChangedEventHandler _handler = m_PropertyChanged;
         if (null != _handler) {
            _handler(sender, e);
         }
      }
      
      /// <summary>
      /// Always reports this instance as the sender; the derived destroyers use it to announce that
      /// a member has become null.
      /// </summary>
      public virtual void RaisePropertyChanged(global::System.String propertyName) {
         raise_PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));;
      }
      #endregion
      #region HasErrors
      /// <summary>
      /// A field-like event, so unlike PropertyChanged its add and remove use the compiler's
      /// default delegate swap rather than a lock on this instance.
      /// </summary>
      public virtual event EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;
      /// <summary>
      /// Get-only auto properties, so HasErrors and IsInvalid can only be assigned during
      /// construction and otherwise stay false.
      /// </summary>
      public virtual bool HasErrors {
         [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
         get;
      }
      [SpecialName]
      protected virtual void raise_ErrorsChanged(object sender, global::System.ComponentModel.DataErrorsChangedEventArgs e) {
         EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> _handler = ErrorsChanged;
         if (null != _handler) {
            _handler(sender, e);
         }
      }
      #endregion
      #region IsInvalid
      public bool IsInvalid {
         [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
         get;
      }
      #endregion
      #region Destructor
      /// <summary>
      /// Only the disposing path does work. ReleaseNativeModel runs first, then the observer handle
      /// and finally the model handle are disposed; the nested finally blocks let the later steps
      /// run even if an earlier one throws.
      /// </summary>
      [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
      protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing){
         if (disposing) {
            try {
               ReleaseNativeModel();
            }
            finally {
               try {
                  ( (global::System.IDisposable) ( m_spModelObserver ) ).Dispose();
               }
               finally {
                  try {
                     ( (global::System.IDisposable) ( m_spNativeModel ) ).Dispose();
                  }
                  finally {
                  }
               }
            }
         }
      }
      /// <summary>
      /// SuppressFinalize tells the runtime not to finalize this instance once it has been disposed
      /// explicitly; KeepAlive holds it reachable until both calls finish.
      /// </summary>
      public void Dispose() {
         Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
      #endregion
      #region NativeReferences
      /// <summary>
      /// Hidden from property browsers, which the ExpandableObjectConverter on the class would
      /// otherwise expand into.
      /// </summary>
      [global::System.ComponentModel.BrowsableAttribute(false)]
      public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* RawNativeModel {
         get {
            // GetModel reads the interface pointer stored in the handle's record; KeepAlive then
            // holds this view model, and with it the handle, until the read is done.
            global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* model = m_spNativeModel.GetModel();
            GC.KeepAlive(this);
            return model;
         }
      }
      #endregion
      #region PropertyDestroyer
      private global::System.Action m_PropertyDestroyer;
      /// <summary>
      /// Adds a destroyer to the multicast chain unless an equal delegate is already in it.
      /// Delegate equality compares target and method, so the same method on the same instance
      /// counts once. For example, registering A, B and then A again leaves the chain as A then B.
      /// </summary>
      protected void RegisterPropertyDestroyer(global::System.Action destroyer) {
         if (( m_PropertyDestroyer == null ) || ( System.Array.LastIndexOf( m_PropertyDestroyer.GetInvocationList(), destroyer ) == ( -1 ) )) {
            m_PropertyDestroyer = ( global::System.Delegate.Combine(m_PropertyDestroyer, destroyer) as global::System.Action );
         }
         GC.KeepAlive(this);
      }
      #endregion
      #region Members
      /// <summary>
      /// Owned handles: Dispose(true) disposes both, and being readonly they are set only during
      /// construction.
      /// </summary>
      protected readonly global::NativeMasterModelHandle m_spNativeModel;
      protected unsafe global::IObservableModelProxy* m_pModelProxy;
      /// <summary>
      /// Set by each derived destroyer when it starts tearing down a member.
      /// </summary>
      protected bool m_InPropertyDestroyer;
      private readonly global::NativeMasterModelObserverHandle m_spModelObserver;
      private bool m_IsDisposed;
      #endregion
      public void RaiseErrorsChanged(global::System.String propertyName) {
         raise_ErrorsChanged(this, new global::System.ComponentModel.DataErrorsChangedEventArgs(propertyName));;
      }

      /// <summary>
      /// Writes the new wrapper collection straight into the caller's field through ref, so the
      /// derived class needs no setter for it.
      /// </summary>
      protected unsafe void InitializeReferenceCollection(ref global::JobSetup.ViewModels.MachineGroupSetup.MasterModelReferenceViewModelCollection @field, global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReferenceCollection* collection)
      {
          @field = new global::JobSetup.ViewModels.MachineGroupSetup.MasterModelReferenceViewModelCollection(collection);
      }
   }
}

namespace ManagedUI.Interop
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [global::System.ComponentModel.TypeConverterAttribute(typeof(global::System.ComponentModel.ExpandableObjectConverter))]
    public partial class NativeStockReferenceViewModelBase : global::IViewModelBase, global::System.IDisposable {
        #region PropertyNames
        public static global::System.String IsInvalidPropertyName;
        public static global::System.String ErrorSeverity;
        public static global::System.String WarningSeverity;
        public static global::System.String InformationSeverity;
        #endregion
        #region NotifyPropertyChanged
        private PropertyChangedEventHandler m_PropertyChanged;
        /// <summary>
        /// Same synchronized add and remove as the master model base, locking on this instance.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                m_PropertyChanged += value;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                m_PropertyChanged -= value;
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        protected virtual void raise_PropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e) {
            global::System.ComponentModel.PropertyChangedEventHandler _handler = m_PropertyChanged;
            if (null != _handler) {
                _handler(sender, e);
            }
        }
        
        public virtual void RaisePropertyChanged(global::System.String propertyName) {
            raise_PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));;
        }
        #endregion
        #region HasErrors
        public virtual event EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;
        public virtual bool HasErrors {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        [SpecialName]
        protected virtual void raise_ErrorsChanged(object sender, global::System.ComponentModel.DataErrorsChangedEventArgs e) {
            EventHandler<global::System.ComponentModel.DataErrorsChangedEventArgs> _handler = ErrorsChanged;
            if (null != _handler) {
                _handler(sender, e);
            }
        }
        #endregion
        #region IsInvalid
        public bool IsInvalid {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        #endregion
        #region Destructor
        /// <summary>
        /// Same release order as the master model base: native model, then observer handle, then
        /// model handle, each guarded by its own finally.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    ReleaseNativeModel();
                }
                finally {
                    try {
                        ((global::System.IDisposable)(m_spModelObserver)).Dispose();
                    }
                    finally {
                        try {
                            ((global::System.IDisposable)(m_spNativeModel)).Dispose();
                        }
                        finally {
                        }
                    }
                }
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        #endregion
        #region NativeReferences
        /// <summary>
        /// Same as the master model base, but typed to the stock reference interface held by
        /// NativeStockReferenceHandle.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public unsafe global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* RawNativeModel {
            get {
                global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference* model = m_spNativeModel.GetModel();
                GC.KeepAlive(this);
                return model;
            }
        }
        #endregion
        #region PropertyDestroyer
        private global::System.Action m_PropertyDestroyer;
        protected void RegisterPropertyDestroyer(global::System.Action destroyer) {
            // Same duplicate check as the other base: an equal delegate already in the chain is
            // not added again.
            if ((m_PropertyDestroyer == null) || (System.Array.LastIndexOf(m_PropertyDestroyer.GetInvocationList(), destroyer) == (-1))) {
                m_PropertyDestroyer = (global::System.Delegate.Combine(m_PropertyDestroyer, destroyer) as global::System.Action);
            }
            GC.KeepAlive(this);
        }
        #endregion
        #region Members
        protected readonly global::NativeStockReferenceHandle m_spNativeModel;
        protected unsafe global::IObservableModelProxy* m_pModelProxy;
        protected bool m_InPropertyDestroyer;
        private readonly global::NativeStockReferenceObserverHandle m_spModelObserver;
        private bool m_IsDisposed;
        #endregion
        public void RaiseErrorsChanged(global::System.String propertyName) {
            raise_ErrorsChanged(this, new global::System.ComponentModel.DataErrorsChangedEventArgs(propertyName));;
        }
    }
}
