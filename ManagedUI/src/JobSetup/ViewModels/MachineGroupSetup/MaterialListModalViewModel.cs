/*
 * View model for a material-list modal backed by a native IMaterialListModal. The constructor
 * looks up child models and host commands by name through NativeBridge. It wraps the Materials
 * collection and the ListSource editable value, then registers one destroyer per property with the
 * base class. Each destroyer sets m_InPropertyDestroyer, clears its field, raises PropertyChanged
 * so bindings see null, and only then disposes the old value. Sources is filled once with every
 * ListSources value.
 */
namespace JobSetup.ViewModels.MachineGroupSetup
{
    using System.Windows.Input;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.ExceptionServices;
    using ManagedUI.Interop;

    public class MaterialListModalViewModel : NativeViewModelBase
    {
        public unsafe MaterialListModalViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal* model)
            : base(model, null)
        {
            // SetMaterialCollection wraps the native "Materials" child in a
            // NativeMaterialCollection and writes it straight into m_Materials through the ref
            // parameter.
            SetMaterialCollection(ref m_Materials, NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialReferenceCollection>(model, "Materials"));
            m_ListSource = new EditableListSourcesViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources>(model, "ListSource"));
            // Each command is looked up on the native model by its property name, so the string
            // must match the native name exactly.
            m_AddMaterialCommand = NativeBridge.HostCommand(model, "AddMaterialCommand");
            m_RemoveMaterialCommand = NativeBridge.HostCommand(model, "RemoveMaterialCommand");
            m_EditMaterialCommand = NativeBridge.HostCommand(model, "EditMaterialCommand");
            m_SelectionChangedCommand = NativeBridge.HostCommand(model, "SelectionChangedCommand");
            // The base combines these into one multicast delegate in this order, and it skips any
            // destroyer already in the list.
            RegisterPropertyDestroyer(DestroyMaterialsProperty);
            RegisterPropertyDestroyer(DestroyListSourceProperty);
            RegisterPropertyDestroyer(DestroyAddMaterialCommandProperty);
            RegisterPropertyDestroyer(DestroyRemoveMaterialCommandProperty);
            RegisterPropertyDestroyer(DestroyEditMaterialCommandProperty);
            RegisterPropertyDestroyer(DestroySelectionChangedCommandProperty);
            // Enum.GetValues yields millLibrary (0) then millCurrent (1), in value order. The
            // private setter raises "Sources" because the array is a new reference.
            Sources = (ListSources[])Enum.GetValues(typeof(ListSources));
        }

        /// <summary>
        /// Returns null once DestroyListSourceProperty has run.
        /// </summary>
        public EditableListSourcesViewModel ListSource => m_ListSource;

        /// <summary>
        /// Wraps the native IEditableListSources child. Over AssignableValueViewModel2 it adds only
        /// a disposed flag.
        /// </summary>
        public class EditableListSourcesViewModel : AssignableValueViewModel2
        {
            public unsafe EditableListSourcesViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMaterialListModal.IEditableListSources* model)
                : base(model)
            {
            }

            private bool m_IsDisposed = false;

            [HandleProcessCorruptedStateExceptions]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        if (!this.m_IsDisposed)
                        {
                            this.m_IsDisposed = true;
                        }
                    }
                    finally
                    {
                        base.Dispose(true);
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
        }

        /// <summary>
        /// Values coming from native records are cast to this enum, and string commands are parsed
        /// into it by name.
        /// </summary>
        public enum ListSources
        {
            millLibrary = 0,
            millCurrent = 1,
        }

        private bool m_IsDisposed = false;

        private NativeMaterialCollection m_Materials;
        private EditableListSourcesViewModel m_ListSource;
        private IEnumerable<ListSources> m_Sources;
        private ICommand m_AddMaterialCommand;
        private ICommand m_RemoveMaterialCommand;
        private ICommand m_EditMaterialCommand;
        private ICommand m_SelectionChangedCommand;

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!this.m_IsDisposed)
                    {
                        this.m_IsDisposed = true;
                    }
                }
                finally
                {
                    base.Dispose(true);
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

        public NativeMaterialCollection Materials
        {
            get { return m_Materials; }
        }

        private void DestroyMaterialsProperty()
        {
            // The flag is set before the notification goes out, and this method leaves it set.
            m_InPropertyDestroyer = true;
            var value = m_Materials;
            // The field is nulled before the notification so listeners reading Materials see null.
            // The old value is disposed only afterwards, so no handler can reach a disposed
            // collection through the property.
            m_Materials = null;
            RaisePropertyChanged("Materials");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        private void DestroyListSourceProperty()
        {
            m_InPropertyDestroyer = true;
            var value = m_ListSource;
            // Same order as for Materials: clear, notify, then dispose the detached view model,
            // which releases its native observers.
            m_ListSource = null;
            RaisePropertyChanged("ListSource");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        public IEnumerable<ListSources> Sources
        {
            get
            {
                return m_Sources;
            }
            private set
            {
                // Assigning the same reference raises nothing. A distinct sequence with equal
                // contents still raises "Sources".
                if (!ReferenceEquals(m_Sources, value))
                {
                    m_Sources = value;
                    RaisePropertyChanged("Sources");
                }
            }
        }

        [DisplayName("AddMaterialCommand")]
        public ICommand AddMaterialCommand
        {
            get { return m_AddMaterialCommand; }
        }

        private void DestroyAddMaterialCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var value = m_AddMaterialCommand;
            // The command is cleared before notifying, then disposed only if it implements
            // IDisposable.
            m_AddMaterialCommand = null;
            RaisePropertyChanged("AddMaterialCommand");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("RemoveMaterialCommand")]
        public ICommand RemoveMaterialCommand
        {
            get { return m_RemoveMaterialCommand; }
        }

        private void DestroyRemoveMaterialCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var value = m_RemoveMaterialCommand;
            // Same clear, notify, dispose order as the other command destroyers.
            m_RemoveMaterialCommand = null;
            RaisePropertyChanged("RemoveMaterialCommand");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("EditMaterialCommand")]
        public ICommand EditMaterialCommand
        {
            get { return m_EditMaterialCommand; }
        }

        private void DestroyEditMaterialCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var value = m_EditMaterialCommand;
            m_EditMaterialCommand = null;
            RaisePropertyChanged("EditMaterialCommand");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        [DisplayName("SelectionChangedCommand")]
        public ICommand SelectionChangedCommand
        {
            get { return m_SelectionChangedCommand; }
        }

        private void DestroySelectionChangedCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var value = m_SelectionChangedCommand;
            // The command reference is dropped before the change notification, so bindings re-read
            // null rather than a disposed command.
            m_SelectionChangedCommand = null;
            RaisePropertyChanged("SelectionChangedCommand");
            (value as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }
    }
}
