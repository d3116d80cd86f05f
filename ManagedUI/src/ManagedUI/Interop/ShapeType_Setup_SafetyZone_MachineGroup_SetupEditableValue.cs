//---------------------------------------------------------------------------
// File: ShapeType_Setup_SafetyZone_MachineGroup_SetupEditableValue.cs
//---------------------------------------------------------------------------

using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ManagedUI.Interop
{
    #region class EditableValueBase2 : ShapeTypeViewModelBase
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract partial class EditableValueBase2 : ShapeTypeViewModelBase, IDisposable
    {
        // Fields
        private bool m_IsDisposed;
        /// <summary>
        /// Handed out by EnterKeyCommand, and nulled and disposed by
        /// DestroyEnterKeyCommandProperty.
        /// </summary>
        private System.Windows.Input.ICommand m_EnterKeyCommand;
        private System.Windows.Input.ICommand m_DeleteCommand;
        /// <summary>
        /// Backing store for this class's own Value accessors. AssignableValue2 overrides Value
        /// with an auto-property, so on that type this field is no longer read or written through
        /// Value.
        /// </summary>
        private JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType m_Value;
        /// <summary>
        /// The setters of these two collections only swap the reference and raise no
        /// PropertyChanged, so a binding already holding the old collection keeps watching it.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> m_StandardValues;
        private System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> m_RecentValues;
        /// <summary>
        /// The native value-list observers for the standard and recent values. Dispose detaches and
        /// resets them before disposing them.
        /// </summary>
        private readonly ValueListHandle m_spStandardValuesObserver;
        private readonly ValueListHandle m_spRecentValuesObserver;

        #region TYPE-SPECIFIC ABSTRACT FUNCTIONALITY INTERNAL TO BASE CLASS
        /// <summary>
        /// Derived types turn the native record into a ShapeType and append it to the given
        /// collection. AssignableValue2 does this through NativeBridge.ValueOf and a cast.
        /// </summary>
        protected abstract unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> collection, StandardLayouts.ShapeTypeValueRecord* spValue);
        /// <summary>
        /// The counterpart of AddCollectionValue. The record is converted the same way, so the
        /// matching enum value is found in the collection by equality.
        /// </summary>
        protected abstract unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> collection, StandardLayouts.ShapeTypeValueRecord* spValue);
        #endregion // TYPE-SPECIFIC ABSTRACT FUNCTIONALITY INTERNAL TO BASE CLASS

        /// <summary>
        /// On .NET Framework, this attribute lets the try/finally chain below also run for
        /// corrupted-state exceptions, such as access violations raised inside the native calls.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false (finalizer path), the native lists are not detached, and only
            // the base class is told.
            if (disposing)
            {
                try
                {
                    // This guard makes a second Dispose(true) skip the detach and reset, because
                    // the observers were already cleared the first time.
                    if (!m_IsDisposed)
                    {
                        // Each list is detached from the native side through the raw pointer from
                        // op_MemberSelection, before its holder is reset. Resetting first would
                        // leave no pointer to detach.
                        NativeMethods.DetachValueList(m_spStandardValuesObserver.op_MemberSelection());
                        m_spStandardValuesObserver.reset();
                        NativeMethods.DetachValueList(m_spRecentValuesObserver.op_MemberSelection());
                        m_spRecentValuesObserver.reset();
                        // The flag is set only after both detaches succeed. If one throws, the
                        // flag stays false, and the finally blocks below still run.
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    // The nested try/finally blocks make every later cleanup step run even when an
                    // earlier one throws.
                    try
                    {
                        // The base Dispose(true) runs DestroyAllProperties and then disposes the
                        // base's model observer and native model handle, in that order.
                        base.Dispose(disposing);
                    }
                    finally
                    {
                        // The recent-values holder is disposed before the standard-values holder.
                        // Each holder's Dispose calls its own DestroyNative.
                        try
                        {
                            m_spRecentValuesObserver.Dispose();
                        }
                        finally
                        {
                            m_spStandardValuesObserver.Dispose();
                        }
                    }
                }
            }
            else
                base.Dispose(disposing);
        }

        // Properties
        #region EnterKeyCommand
        /// <summary>
        /// Gets the EnterKeyCommand property.
        /// </summary>
        [System.ComponentModel.DisplayName("EnterKeyCommand")]
        [System.ComponentModel.Category("EditableValue")]
        public System.Windows.Input.ICommand EnterKeyCommand
        {
            get
            {
                return m_EnterKeyCommand;
            }
        }
        /// <summary>
        /// Tears down EnterKeyCommand in an order that means a binding never reads a command that
        /// is already disposed.
        /// </summary>
        private void DestroyEnterKeyCommandProperty()
        {
            // Marks that a property destroyer is running. This method does not clear the flag
            // again.
            m_InPropertyDestroyer = true;
            // The old command is kept in a local so that it can be disposed after the field is
            // already null.
            System.Windows.Input.ICommand value = m_EnterKeyCommand;
            m_EnterKeyCommand = null;
            // Listeners re-read the property here and get null, while the old command is still
            // alive.
            RaisePropertyChanged("EnterKeyCommand");
            // Only commands that implement IDisposable are disposed. Any other command is just
            // dropped.
            if (value is IDisposable) ((IDisposable)value).Dispose();
        }
        #endregion // EnterKeyCommand

        #region DeleteCommand
        /// <summary>
        /// Gets the DeleteCommand property.
        /// </summary>
        [System.ComponentModel.DisplayName("DeleteCommand")]
        [System.ComponentModel.Category("EditableValue")]
        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return m_DeleteCommand;
            }
        }
        #endregion // DeleteCommand

        #region Value
        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public virtual JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType Value
        {
            // A plain field read. AssignableValue2 replaces this pair with its own storage.
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        #endregion // Value

        #region IsEnabled
        /// <summary>
        /// Gets or sets the IsEnabled property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool IsEnabled { get; set; }
        #endregion // IsEnabled

        #region IsReadOnly
        /// <summary>
        /// Gets or sets the IsReadOnly property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool IsReadOnly { get; set; }
        #endregion // IsReadOnly

        #region IsHardLocked
        /// <summary>
        /// Gets or sets the IsHardLocked property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool IsHardLocked { get; set; }
        #endregion // IsHardLocked

        #region IsSoftLocked
        /// <summary>
        /// Gets or sets the IsSoftLocked property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool IsSoftLocked { get; set; }
        #endregion // IsSoftLocked

        #region HasSyntaxError
        /// <summary>
        /// Gets or sets the HasSyntaxError property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool HasSyntaxError { get; set; }
        #endregion // HasSyntaxError

        #region HasValue
        /// <summary>
        /// Gets or sets the HasValue property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool HasValue { get; set; }
        #endregion // HasValue

        #region StandardValues
        /// <summary>
        /// Gets or sets the StandardValues property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> StandardValues
        {
            // Returns whatever collection was last assigned. Nothing in this class fills it from
            // the standard-values observer directly.
            get
            {
                return m_StandardValues;
            }
            set
            {
                m_StandardValues = value;
            }
        }
        #endregion // StandardValues

        #region UseRecentValues
        /// <summary>
        /// Gets or sets the UseRecentValues property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool UseRecentValues { get; set; }
        #endregion // UseRecentValues

        #region CanRemoveRecentValues
        /// <summary>
        /// Gets or sets the CanRemoveRecentValues property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public bool CanRemoveRecentValues { get; set; }
        #endregion // CanRemoveRecentValues

        #region RecentValues
        /// <summary>
        /// Gets or sets the RecentValues property.
        /// </summary>
        [System.ComponentModel.Category("EditableValue")]
        public System.Collections.ObjectModel.ObservableCollection<JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> RecentValues
        {
            get
            {
                return m_RecentValues;
            }
            set
            {
                m_RecentValues = value;
            }
        }
        #endregion // RecentValues

        /// <summary>
        /// Used by the DebuggerDisplay attribute on the class. For example, a Value of
        /// ShapeType.Undefined shows as {Undefined}.
        /// </summary>
        protected virtual string DebuggerDisplay
        {
            get
            {
                // Value is virtual, so in AssignableValue2 this reads the overriding
                // auto-property, not m_Value.
                return "{" + Value.ToString() + "}";
            }
        }
    }
    #endregion // class EditableValueBase2 : ShapeTypeViewModelBase

    #region class AssignableValue2 : EditableValueBase2
    public partial class AssignableValue2 : EditableValueBase2
    {
        /// <summary>
        /// Converts the native record to a managed ShapeType and appends it, so duplicates can
        /// appear if the same value is added twice.
        /// </summary>
        protected override unsafe void AddCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> collection, StandardLayouts.ShapeTypeValueRecord* spValue)
        {
            collection.Add((global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType)NativeBridge.ValueOf(spValue));
        }

        protected override unsafe void RemoveCollectionValue(System.Collections.ObjectModel.ObservableCollection<global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType> collection, StandardLayouts.ShapeTypeValueRecord* spValue)
        {
            // ObservableCollection.Remove drops only the first equal entry, and does nothing when
            // the value is absent.
            collection.Remove((global::JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType)NativeBridge.ValueOf(spValue));
        }

        // Fields
        private bool m_IsDisposed;
        /// <summary>
        /// Handed out by AssignValueCommand, and nulled and disposed by
        /// DestroyAssignValueCommandProperty.
        /// </summary>
        private System.Windows.Input.ICommand m_AssignValueCommand;

        /// <summary>
        /// Adds no cleanup of its own beyond the flag. Both branches end in the base Dispose with
        /// the same disposing value.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    // Placed in finally, so the base detaches its value lists and disposes its
                    // handles even if the flag step throws.
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        // Properties
        #region AssignValueCommand
        /// <summary>
        /// Gets the AssignValueCommand property.
        /// </summary>
        [System.ComponentModel.DisplayName("AssignValueCommand")]
        [System.ComponentModel.Browsable(false)]
        public System.Windows.Input.ICommand AssignValueCommand
        {
            get
            {
                return m_AssignValueCommand;
            }
        }
        /// <summary>
        /// Same order as DestroyEnterKeyCommandProperty: read, null the field, notify, then dispose
        /// the old command.
        /// </summary>
        private void DestroyAssignValueCommandProperty()
        {
            m_InPropertyDestroyer = true;
            System.Windows.Input.ICommand value = m_AssignValueCommand;
            m_AssignValueCommand = null;
            RaisePropertyChanged("AssignValueCommand");
            if (value is IDisposable) ((IDisposable)value).Dispose();
        }
        #endregion // AssignValueCommand
        #region Value
        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
        public override JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType Value { get; set; }
        #endregion // Value

        // Methods
        #region OnAssignValueCommand
        /// <summary>
        /// Called when AssignValueCommand.Execute is executed.
        /// </summary>
        private void OnAssignValueCommand(string value)
        {
            // Parses the command argument as a ShapeType name: "Undefined" gives
            // ShapeType.Undefined. An unknown name throws ArgumentException, and null throws
            // ArgumentNullException. Numeric strings are also accepted by Enum.Parse.
            Value = (JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType)(Enum.Parse(JobSetup.ViewModels.MachineGroupSetup.SafetyZoneViewModel.ShapeType.Undefined.GetType(), value));
        }
        #endregion // OnAssignValueCommand
    }
    #endregion // class AssignableValue2 : EditableValueBase2
}
