/*
 * Wraps a native preview settings model. PreviewSettingsViewModel exposes three editable booleans,
 * two editable colours and two host commands, all taken from named children of the model; handle
 * classes for the native model and observer records sit beside it. Each of the seven members gets
 * its own destroyer, registered with the base in declaration order, which detaches the field,
 * raises PropertyChanged for it and then disposes the old value. Commands are disposed only when
 * the object behind ICommand also implements IDisposable. Both handles take DestroyOwned on
 * explicit disposal and FinalizeOwned on finalization.
 */
using System.ComponentModel;
using System.Windows.Input;
using ManagedUI.Interop;

/// <summary>
/// Owns the native pointer to the preview settings model.
/// </summary>
public sealed partial class PreviewSettingsHandle : System.IDisposable
{
    /// <summary>
    /// Native record whose first pointer-sized field holds the IPreviewSettings pointer that
    /// GetNativeModel and op_MemberSelection hand out.
    /// </summary>
    private unsafe StandardLayouts.PreviewSettingsNative* pPtr;

    /// <summary>
    /// Finalization path; Dispose switches it off with SuppressFinalize, so it runs only for
    /// handles that were never disposed.
    /// </summary>
    ~PreviewSettingsHandle()
    {
        Dispose(false);
    }

    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* GetNativeModel()
    {
        return *(Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings**)pPtr;
    }

    /// <summary>
    /// Same read as GetNativeModel, exposed under the special name op_MemberSelection.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* op_MemberSelection()
    {
        return *(Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings**)pPtr;
    }

    public unsafe void reset()
    {
        Module1.ResetPreviewSettingsRecord(pPtr);
        // Without KeepAlive the handle could become unreachable during the native call, and its
        // finalizer could run FinalizeOwned on the record being reset.
        System.GC.KeepAlive(this);
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyOwned();
        }
        else
        {
            FinalizeOwned();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Stops the finalizer from following an explicit disposal.
        System.GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Owns the native observer of the preview settings model.
/// </summary>
public sealed partial class PreviewObserverHandle : System.IDisposable
{
    /// <summary>
    /// Observer record; the class only resets and disposes it and exposes no accessor.
    /// </summary>
    private unsafe StandardLayouts.PreviewObserverHandleRecord* pPtr;

    ~PreviewObserverHandle()
    {
        Dispose(false);
    }

    public unsafe void reset()
    {
        Module1.ResetPreviewObserverRecord(pPtr);
        // Same reachability guard as in PreviewSettingsHandle.reset.
        System.GC.KeepAlive(this);
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyOwned();
        }
        else
        {
            FinalizeOwned();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}

namespace JobSetup.ViewModels.MachineGroupSetup
{
    /// <summary>
    /// In memory model of <see cref="PreviewSettingsViewModel"/> object.
    /// </summary>
    public class PreviewSettingsViewModel : NativeModelViewModelBase
    {
        public unsafe PreviewSettingsViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings* model)
            : base(model, null)
        {
            // Child lookups use these name strings, which match the property names the destroyers
            // later raise.
            m_Isolate = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Isolate"));
            m_ChangeColor = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ChangeColor"));
            m_ChangeRemainderColor = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ChangeRemainderColor"));
            m_ModelColor = new EditableColorViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ModelColor"));
            m_RemainderColor = new EditableColorViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "RemainderColor"));
            // Commands are obtained from NativeBridge by name rather than built here; this class
            // only stores and exposes them.
            m_SelectModelColorCommand = NativeBridge.HostCommand(model, "SelectModelColorCommand");
            m_SelectRemainderColorCommand = NativeBridge.HostCommand(model, "SelectRemainderColorCommand");
            // Registration order is invocation order in the base's multicast delegate: the five
            // value children first, then the two commands.
            RegisterPropertyDestroyer(DestroyIsolateProperty);
            RegisterPropertyDestroyer(DestroyChangeColorProperty);
            RegisterPropertyDestroyer(DestroyChangeRemainderColorProperty);
            RegisterPropertyDestroyer(DestroyModelColorProperty);
            RegisterPropertyDestroyer(DestroyRemainderColorProperty);
            RegisterPropertyDestroyer(DestroySelectModelColorCommandProperty);
            RegisterPropertyDestroyer(DestroySelectRemainderColorCommandProperty);
        }

        public EditableBoolViewModel Isolate => m_Isolate;

        public EditableBoolViewModel ChangeColor => m_ChangeColor;

        public EditableBoolViewModel ChangeRemainderColor => m_ChangeRemainderColor;

        public EditableColorViewModel ModelColor => m_ModelColor;

        public EditableColorViewModel RemainderColor => m_RemainderColor;

        private bool m_IsDisposed;
        private EditableBoolViewModel m_Isolate;
        private EditableBoolViewModel m_ChangeColor;
        private EditableBoolViewModel m_ChangeRemainderColor;
        private EditableColorViewModel m_ModelColor;
        private EditableColorViewModel m_RemainderColor;
        private ICommand m_SelectModelColorCommand;
        private ICommand m_SelectRemainderColorCommand;

        private void DestroyIsolateProperty()
        {
            // Marks that a property destroyer is running.
            m_InPropertyDestroyer = true;
            var disposeMember = m_Isolate;
            // The field is cleared before the notification, so bindings that react to it read null
            // instead of a child that is about to be disposed.
            m_Isolate = null;
            RaisePropertyChanged("Isolate");
            // A repeated call sees null here and disposes nothing.
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        private void DestroyChangeColorProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_ChangeColor;
            m_ChangeColor = null;
            RaisePropertyChanged("ChangeColor");
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        private void DestroyChangeRemainderColorProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_ChangeRemainderColor;
            m_ChangeRemainderColor = null;
            RaisePropertyChanged("ChangeRemainderColor");
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        private void DestroyModelColorProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_ModelColor;
            m_ModelColor = null;
            RaisePropertyChanged("ModelColor");
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        private void DestroyRemainderColorProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_RemainderColor;
            m_RemainderColor = null;
            RaisePropertyChanged("RemainderColor");
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        /// <summary>
        /// Holds the command to launch model color selection.
        /// </summary>
        [DisplayName("SelectModelColorCommand")]
        public ICommand SelectModelColorCommand
        {
            get
            {
                return m_SelectModelColorCommand;
            }
        }

        private void DestroySelectModelColorCommandProperty()
        {
            m_InPropertyDestroyer = true;
            // The field is typed ICommand, which need not be disposable.
            var disposeMember = m_SelectModelColorCommand;
            m_SelectModelColorCommand = null;
            RaisePropertyChanged("SelectModelColorCommand");
            // The as test disposes only commands that also implement IDisposable; any other
            // command is simply dropped.
            var disposableMember = disposeMember as System.IDisposable;
            if (disposableMember != null)
            {
                disposableMember.Dispose();
            }
        }

        /// <summary>
        /// Holds the command to launch remainder color selection.
        /// </summary>
        [DisplayName("SelectRemainderColorCommand")]
        public ICommand SelectRemainderColorCommand
        {
            get
            {
                return m_SelectRemainderColorCommand;
            }
        }

        private void DestroySelectRemainderColorCommandProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_SelectRemainderColorCommand;
            m_SelectRemainderColorCommand = null;
            RaisePropertyChanged("SelectRemainderColorCommand");
            var disposableMember = disposeMember as System.IDisposable;
            if (disposableMember != null)
            {
                disposableMember.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Only the flag changes here; releasing native resources is left to the base.
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                finally
                {
                    // Base disposal is in finally, so it takes place after the flag is set in
                    // every case.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path; the base's Dispose(bool) does nothing when given false.
                base.Dispose(false);
            }
        }
    }
}
