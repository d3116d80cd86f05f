/*
 * Wraps a native fixture preview settings model for binding. Two handle classes hold native
 * records for the model and its observer. FixturePreviewSettingsViewModel builds child view models
 * for the model's ShowWireframe and CommonSettings children and registers one destroyer per child
 * with its base; each destroyer clears the field, announces the change and then disposes the old
 * child. IsContentEnabled is copied from the host value of the same name, once at construction and
 * again whenever OnModelChanged reports that name. Each handle calls DestroyOwned when disposed
 * explicitly and FinalizeOwned when finalized.
 */
using ManagedUI.Interop;

/// <summary>
/// Owns the native pointer to the fixture preview settings model.
/// </summary>
public sealed partial class FixturePreviewSettingsHandle : System.IDisposable
{
    /// <summary>
    /// Native record owned by this handle. GetNativeModel and op_MemberSelection both read its
    /// first pointer-sized field as the model interface pointer, so the record must be non-null
    /// when they are called.
    /// </summary>
    private unsafe StandardLayouts.FixturePreviewSettingsNative* pPtr;

    /// <summary>
    /// Reached only if Dispose was never called, because Dispose suppresses finalization; it takes
    /// the FinalizeOwned route instead of DestroyOwned.
    /// </summary>
    ~FixturePreviewSettingsHandle()
    {
        Dispose(false);
    }

    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* GetNativeModel()
    {
        return *(Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings**)pPtr;
    }

    /// <summary>
    /// Returns the same pointer as GetNativeModel under op_MemberSelection, the special CLI name of
    /// the member-selection operator.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* op_MemberSelection()
    {
        return *(Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings**)pPtr;
    }

    public unsafe void reset()
    {
        Module1.ResetFixturePreviewSettingsRecord(pPtr);
        // Keeps this handle reachable until the native reset has returned, so the finalizer cannot
        // run on the record while the call is still using pPtr.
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
        // Explicit disposal has already taken the DestroyOwned path, so the finalizer is switched
        // off to keep FinalizeOwned from also running later.
        System.GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Owns the native observer of the fixture preview settings model.
/// </summary>
public sealed partial class FixturePreviewObserverHandle : System.IDisposable
{
    /// <summary>
    /// Observer record; this class exposes no accessor for it, only reset and disposal.
    /// </summary>
    private unsafe StandardLayouts.FixturePreviewObserverHandleRecord* pPtr;

    ~FixturePreviewObserverHandle()
    {
        Dispose(false);
    }

    public unsafe void reset()
    {
        Module1.ResetFixturePreviewObserverRecord(pPtr);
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
    /// In memory model of <see cref="FixturePreviewSettingsViewModel"/> object.
    /// </summary>
    public class FixturePreviewSettingsViewModel : NativeFixtureModelViewModelBase
    {
        public unsafe FixturePreviewSettingsViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IFixturePreviewSettings* model)
            : base(model, null)
        {
            // Each child view model wraps the native child that NativeBridge.Child finds on the
            // model under the given name string.
            m_ShowWireframe = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowWireframe"));
            m_CommonSettings = new PreviewSettingsViewModel(NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings>(model, "CommonSettings"));
            // Both destroyers join the base's single delegate chain, which skips a method that is
            // already registered.
            RegisterPropertyDestroyer(DestroyShowWireframeProperty);
            RegisterPropertyDestroyer(DestroyCommonSettingsProperty);
            // The field starts false and the setter raises only on change, so this call seeds the
            // value: a host value of true raises IsContentEnabled once, and false stays silent.
            OnModelChanged("IsContentEnabled");
        }

        /// <summary>
        /// IsContentEnabled follows the host's value of that name.
        /// </summary>
        protected override unsafe void OnModelChanged(string name)
        {
            // Only this one name is mirrored locally; every name, matching or not, is still passed
            // on to the base afterwards.
            if (name == "IsContentEnabled")
            {
                // Reads the host value of the child named IsContentEnabled through RawNativeModel
                // and unboxes it, so the cast needs a boxed bool.
                IsContentEnabled = (bool)NativeBridge.HostValue(NativeBridge.Child<StandardLayouts.NativeTarget>(RawNativeModel, name)).Get();
            }
            base.OnModelChanged(name);
        }

        public EditableBoolViewModel ShowWireframe => m_ShowWireframe;

        public PreviewSettingsViewModel CommonSettings => m_CommonSettings;

        private bool m_IsDisposed;
        private EditableBoolViewModel m_ShowWireframe;
        private PreviewSettingsViewModel m_CommonSettings;
        private bool m_IsContentEnabled;

        private void DestroyShowWireframeProperty()
        {
            // Marks that a property destroyer is running.
            m_InPropertyDestroyer = true;
            var disposeMember = m_ShowWireframe;
            // The field is nulled and the change announced before disposal, so bindings that
            // re-read ShowWireframe on the notification get null rather than a disposed child.
            m_ShowWireframe = null;
            RaisePropertyChanged("ShowWireframe");
            // A repeated call finds the field already null and disposes nothing.
            if (disposeMember != null)
            {
                ((System.IDisposable)disposeMember).Dispose();
            }
        }

        private void DestroyCommonSettingsProperty()
        {
            m_InPropertyDestroyer = true;
            var disposeMember = m_CommonSettings;
            m_CommonSettings = null;
            RaisePropertyChanged("CommonSettings");
            if (disposeMember != null)
            {
                disposeMember.Dispose();
            }
        }

        /// <summary>
        /// Indicates whether the content of this group is enabled.
        /// </summary>
        public bool IsContentEnabled
        {
            get
            {
                return m_IsContentEnabled;
            }

            set
            {
                // Equal values return without raising; for example, setting true twice gives one
                // notification.
                if (m_IsContentEnabled != value)
                {
                    m_IsContentEnabled = value;
                    RaisePropertyChanged("IsContentEnabled");
                }
            }
        }

        protected override void Dispose(bool disposing)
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
                    // Base disposal sits in finally, so it follows the flag update in every case.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path; the base's Dispose(bool) does no work when given false.
                base.Dispose(false);
            }
        }
    }
}
