/*
 * Concrete editable value for ListSources. It converts native value records to enum values by
 * casting NativeBridge.ValueOf for the recent and standard collections. It assigns Value by
 * parsing a string name, and exposes AssignValueCommand with a destroyer that clears and disposes
 * it.
 */
namespace ManagedUI.Interop
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Windows.Input;

    public partial class AssignableValueViewModel2 : global::ManagedUI.Interop.EditableValueViewModelBase2
    {
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> collection, StandardLayouts.ListSourcesValueRecord* spValue)
        {
            // The cast does not check the range. For example, 1 becomes millCurrent, and 5 is
            // added as an undefined ListSources value.
            collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources)NativeBridge.ValueOf(spValue));
        }

        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources> collection, StandardLayouts.ListSourcesValueRecord* spValue)
        {
            // ObservableCollection.Remove drops only the first equal entry and does nothing if no
            // entry matches.
            collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources)NativeBridge.ValueOf(spValue));
        }

        private bool m_IsDisposed;

        private global::System.Windows.Input.ICommand m_AssignValueCommand;

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DisplayName("AssignValueCommand")]
        public System.Windows.Input.ICommand AssignValueCommand
        {
            get
            {
                return this.m_AssignValueCommand;
            }
        }

        private void DestroyAssignValueCommandProperty()
        {
            // Same clear, notify, then dispose sequence as the other destroyers.
            this.m_InPropertyDestroyer = true;
            global::System.Windows.Input.ICommand value;
            value = this.m_AssignValueCommand;
            this.m_AssignValueCommand = null;
            this.RaisePropertyChanged("AssignValueCommand");
            global::System.IDisposable disposable;
            disposable = (value as global::System.IDisposable);
            if (disposable != null)
            {
                disposable.Dispose();
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The auto-property replaces the base's m_Value storage, so the base DebuggerDisplay reads
        /// this value through the virtual call.
        /// </summary>
        public override global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources Value
        {
            get;
            set;
        }

        private void OnAssignValueCommand(string value)
        {
            // Enum.Parse is case-sensitive and also accepts numbers. "millCurrent" and "1" both
            // give millCurrent. An unknown name throws ArgumentException and null throws
            // ArgumentNullException, leaving Value unchanged.
            this.Value = (global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources)global::System.Enum.Parse(typeof(global::JobSetup.ViewModels.MachineGroupSetup.MaterialListModalViewModel.ListSources), value);
            global::System.GC.KeepAlive(this);
        }
    }
}
