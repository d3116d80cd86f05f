/*
 * Exposes a native stock reference as a view model with an editable name, an editing-state flag, a
 * read-only DefineStockBy value and a managed rename command. The constructor wraps the native
 * Name and IsEditingName children, builds the command locally and registers one destroyer per
 * member with the base. Each destroyer detaches its member by nulling it, notifying and then
 * disposing it. Running the rename command only switches IsEditingName to true; the name itself is
 * edited through the Name view model.
 */
namespace JobSetup.ViewModels.MachineGroupSetup
{
    using System;
    
    public partial class StockReferenceViewModel : global::ManagedUI.Interop.NativeStockReferenceViewModelBase {
        public unsafe StockReferenceViewModel(global::IObservableModelProxy* proxy)
            : base(global::ManagedUI.Interop.NativeBridge.ModelOf<global::Cnc.JobSetup.MachineGroupSetup.Observable.IStockReference>(proxy), proxy) {
            // Both children are located by name under RawNativeModel, which reads the native
            // handle held by the base.
            m_Name = new global::ManagedUI.Interop.EditableStringViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(RawNativeModel, "Name"));
            m_IsEditingName = new global::ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(RawNativeModel, "IsEditingName"));
            // Unlike the master model's commands, the rename command is a managed DelegateCommand
            // bound to the two handlers below rather than a host command looked up by name.
            m_RenameCommand = new global::QuameFen.MVVM.DelegateCommand(OnRenameCommand, CanRenameCommand);
            RegisterPropertyDestroyer(DestroyNameProperty);
            RegisterPropertyDestroyer(DestroyIsEditingNameProperty);
            RegisterPropertyDestroyer(DestroyRenameCommandProperty);
        }

        public global::ManagedUI.Interop.EditableStringViewModel Name => m_Name;

        public global::ManagedUI.Interop.EditableBoolViewModel IsEditingName => m_IsEditingName;

        /// <summary>
        /// How the host defined this stock.
        /// </summary>
        public unsafe Source DefineStockBy => (Source)global::ManagedUI.Interop.NativeBridge.HostValue(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(RawNativeModel, "DefineStockBy")).Get();

        
        #region Members
        private bool m_IsDisposed;
        private global::ManagedUI.Interop.EditableStringViewModel m_Name;
        private global::ManagedUI.Interop.EditableBoolViewModel m_IsEditingName;
        private global::System.Windows.Input.ICommand m_RenameCommand;
        #endregion
        
        #region Name
        /// <summary>
        /// Detaches Name: null the field, raise the change, then dispose the old view model, so
        /// listeners never reread a disposed object.
        /// </summary>
        private void DestroyNameProperty() {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableStringViewModel current = m_Name;
            m_Name = null;
            RaisePropertyChanged("Name");
            if (( current != null )) {
                ( (global::System.IDisposable) ( current ) ).Dispose();
            }
            GC.KeepAlive(this);
        }
        #endregion
        
        #region IsEditingName
        private void DestroyIsEditingNameProperty() {
            m_InPropertyDestroyer = true;
            global::ManagedUI.Interop.EditableBoolViewModel current = m_IsEditingName;
            m_IsEditingName = null;
            RaisePropertyChanged("IsEditingName");
            if (( current != null )) {
                ( (global::System.IDisposable) ( current ) ).Dispose();
            }
            GC.KeepAlive(this);
        }
        #endregion
        #region RenameCommand
        
        [global::System.ComponentModel.DisplayNameAttribute("RenameCommand")]
        public global::System.Windows.Input.ICommand RenameCommand {
            get {
                return m_RenameCommand;
            }
        }
        
        private void DestroyRenameCommandProperty() {
            m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand _old_value = m_RenameCommand;
            m_RenameCommand = null;
            RaisePropertyChanged("RenameCommand");
            // The as-cast lets a non-disposable command be dropped without an exception.
            global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
            if (( _disposable != null )) {
                _disposable.Dispose();
            }
            GC.KeepAlive(this);
        }
        
        #endregion
        #region CommandHandlers
        /// <summary>
        /// Renaming is expressed purely as an editing-state change; the Name value is not touched
        /// here.
        /// </summary>
        private void OnRenameCommand() {
            IsEditingName.Value = true;
            GC.KeepAlive(this);
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool CanRenameCommand() {
            return true;
        }
        #endregion
        #region Destructor
        
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    if (!m_IsDisposed) {
                        m_IsDisposed = true;
                    }
                }
                finally {
                    // Explicitly execute destructor of the base class.
                    base.Dispose(true);
                }
            }
            else {
                try {
                }
                finally {
                    // Explicitly execute destructor of the base class.
                    base.Dispose(false);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Cast target for DefineStockBy, which converts the host value without a range check. For
        /// example, 0 reads as Undefined, 3 as File, and a number with no member yields an unnamed
        /// Source value. Reordering or inserting members changes that mapping.
        /// </summary>
        public enum Source {
            Undefined,
            Rectangular,
            Cylindrical,
            File,
            Selection,
        }
    }
}
