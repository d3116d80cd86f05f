/*
 * Abstract base for an editable value whose type is ListSources. It holds the current value,
 * enable, lock and error flags, and observable collections of standard and recent values, fed
 * through two NativeValuesHandle observers. Subclasses supply AddCollectionValue and
 * RemoveCollectionValue to turn native value records into collection entries. Disposal detaches
 * both observers first, then runs base disposal, then disposes the recent and standard handles.
 * Each step sits in a finally so later steps run even if an earlier one throws.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.ExceptionServices;
    using System.Windows.Input;

    [global::System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract partial class EditableValueViewModelBase2 : global::ManagedUI.Interop.NativeEditableViewModelBase, global::System.IDisposable
    {
        /// <summary>
        /// Guards only ReleaseObservers and is set after both observers have been detached.
        /// </summary>
        private bool m_IsDisposed;

        private global::System.Windows.Input.ICommand m_EnterKeyCommand;

        private global::System.Windows.Input.ICommand m_DeleteCommand;

        /// <summary>
        /// Defaults to millLibrary (0) until assigned.
        /// </summary>
        private global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources m_Value;

        /// <summary>
        /// Stays null until the StandardValues setter assigns a collection.
        /// </summary>
        private global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> m_StandardValues;

        private global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> m_RecentValues;

        /// <summary>
        /// Readonly handles that are disposed in Dispose(true) after ReleaseObservers has reset
        /// them.
        /// </summary>
        private readonly global::ManagedUI.Interop.NativeValuesHandle m_spStandardValuesObserver;

        private readonly global::ManagedUI.Interop.NativeValuesHandle m_spRecentValuesObserver;

        /// <summary>
        /// Implementations convert the native record to a ListSources value and add it.
        /// AssignableValueViewModel2 casts NativeBridge.ValueOf to the enum.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> collection, global::StandardLayouts.ListSourcesValueRecord* spValue);

        /// <summary>
        /// Counterpart of AddCollectionValue; AssignableValueViewModel2 removes the first matching
        /// entry.
        /// </summary>
        protected abstract unsafe void RemoveCollectionValue(global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> collection, global::StandardLayouts.ListSourcesValueRecord* spValue);

        /// <summary>
        /// Each observer's model is passed to DetachListSourcesModel before its handle is reset, so
        /// the model is processed while the handle still holds it.
        /// </summary>
        private unsafe void ReleaseObservers()
        {
            // A second call does nothing. If a detach or reset throws, the flag stays false, so a
            // later call starts again from the standard observer.
            if (!this.m_IsDisposed)
            {
                global::Module1.DetachListSourcesModel(this.m_spStandardValuesObserver.op_MemberSelection());
                this.m_spStandardValuesObserver.reset();
                global::Module1.DetachListSourcesModel(this.m_spRecentValuesObserver.op_MemberSelection());
                this.m_spRecentValuesObserver.reset();
                // Set last, so the flag only records a full release of both observers.
                this.m_IsDisposed = true;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The finalizer path only forwards to the base and leaves both handles untouched.
            if (disposing)
            {
                try
                {
                    // Observers are detached while the handles still exist, because the handles
                    // are disposed only in the inner finally blocks below.
                    this.ReleaseObservers();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            // The recent handle is disposed before the standard handle, and the
                            // standard handle is still disposed if this call throws.
                            this.m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            this.m_spStandardValuesObserver.Dispose();
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializePropertyNames()
        {
        }

        [global::System.ComponentModel.Category("EditableValue")]
        [global::System.ComponentModel.DisplayName("EnterKeyCommand")]
        public System.Windows.Input.ICommand EnterKeyCommand
        {
            get
            {
                return this.m_EnterKeyCommand;
            }
        }

        private void DestroyEnterKeyCommandProperty()
        {
            // Same clear, notify, dispose sequence used by the other property destroyers.
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand value;
            value = this.m_EnterKeyCommand;
            // Nulled before the notification so bindings see no command, and disposed only after
            // listeners have run.
            this.m_EnterKeyCommand = null;
            this.RaisePropertyChanged("EnterKeyCommand");
            global::System.IDisposable disposable;
            disposable = (value as global::System.IDisposable);
            if (disposable != null)
            {
                disposable.Dispose();
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.ComponentModel.Category("EditableValue")]
        [global::System.ComponentModel.DisplayName("DeleteCommand")]
        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return this.m_DeleteCommand;
            }
        }

        /// <summary>
        /// The base setter raises no PropertyChanged. AssignableValueViewModel2 overrides this with
        /// its own auto-property, which replaces m_Value as storage for that subclass.
        /// </summary>
        [global::System.ComponentModel.Category("EditableValue")]
        public virtual global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources Value
        {
            get
            {
                return this.m_Value;
            }

            set
            {
                this.m_Value = value;
            }
        }

        /// <summary>
        /// This flag and the ones below are plain auto-properties that default to false and raise
        /// no change notification when set.
        /// </summary>
        [global::System.ComponentModel.Category("EditableValue")]
        public bool IsEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool IsReadOnly
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool IsHardLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool IsSoftLocked
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool HasSyntaxError
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool HasValue
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> StandardValues
        {
            get
            {
                return this.m_StandardValues;
            }

            // Swaps the collection reference without a notification, so bindings keep the old
            // collection until something else raises "StandardValues".
            set
            {
                this.m_StandardValues = value;
            }
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool UseRecentValues
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public bool CanRemoveRecentValues
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set;
        }

        [global::System.ComponentModel.Category("EditableValue")]
        public global::System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> RecentValues
        {
            get
            {
                return this.m_RecentValues;
            }

            // Replaces the recent-values collection without raising PropertyChanged.
            set
            {
                this.m_RecentValues = value;
            }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute. The nq specifier shows the result without
        /// surrounding quotes.
        /// </summary>
        protected virtual string DebuggerDisplay
        {
            get
            {
                string result;
                // Reads the virtual Value, so a subclass override is used. For example,
                // millCurrent gives "{millCurrent}".
                result = "{" + this.Value.ToString() + "}";
                global::System.GC.KeepAlive(this);
                return result;
            }
        }
    }
}
