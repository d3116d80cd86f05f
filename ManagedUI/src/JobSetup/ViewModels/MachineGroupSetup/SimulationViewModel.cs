/*
 * Exposes a native simulation model to UI binding. The constructor wraps each named child of the
 * native model in a typed editor view model or a host command, stores it in a field, and registers
 * a matching destroyer. Each destroyer tears down one property in a fixed order: it sets the
 * teardown flag, clears the field, raises PropertyChanged and then disposes the old wrapper, so
 * bound consumers see null instead of a disposed object. The getters return the fields directly
 * and keep no other state. Two nested editors adapt the position and thread-rendering children,
 * and every Dispose here marks itself disposed and then defers to its base.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace JobSetup.ViewModels.MachineGroupSetup
{
    public class SimulationViewModel : ManagedUI.Interop.SimulationViewModelBase
    {
        /// <summary>
        /// Every child wrapper is built from the one native simulation pointer before any destroyer
        /// is registered, so each registered destroyer finds its field already set. The base
        /// receives the model and a null second argument, and this class does not store the model
        /// pointer itself.
        /// </summary>
        public unsafe SimulationViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation* model)
            : base(model, null)
        {
            // Each Child lookup passes the native model and a property name string. The matching
            // destroyer raises that same string in PropertyChanged, and it equals the C# property
            // name, so a binding to MachineName is refreshed when the destroyer runs.
            m_MachineName = new ManagedUI.Interop.EditableStringViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MachineName"));
            // Unlike the other children, the machine reference list is built through a helper that
            // writes m_MachineReferences by reference, so the field is set inside the call rather
            // than by an assignment here.
            AssignMachineReferenceCollection(ref m_MachineReferences, global::ManagedUI.Interop.NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMachineReferenceCollection>(model, "MachineReferences"));
            // Boolean, string and double children are all fetched as the same generic native
            // target layout, and only the wrapper type tells them apart. A child wrapped with the
            // wrong editor type is therefore not caught at compile time.
            m_UseExternalPost = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "UseExternalPost"));
            m_ShowMachineHousing = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowMachineHousing"));
            m_ShowMachineTable = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowMachineTable"));
            m_ShowMachineHead = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowMachineHead"));
            m_ShowMachineComponents = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowMachineComponents"));
            m_ShowStock = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowStock"));
            m_ShowFixtures = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowFixtures"));
            m_EnableStockOverride = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "EnableStockOverride"));
            m_StockOverrideDescription = new ManagedUI.Interop.EditableStringViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "StockOverrideDescription"));
            // Like thread rendering and the machine references, position is requested through its
            // own typed interface rather than the generic target, and it goes to a nested editor
            // defined at the end of this class.
            m_PositionMachineBy = new EditablePositionViewModel(global::ManagedUI.Interop.NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditablePosition>(model, "PositionMachineBy"));
            // X, Y and Z are three independent double editors, and nothing in this class ties them
            // to each other or to PositionMachineBy.
            m_X = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "X"));
            m_Y = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Y"));
            m_Z = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Z"));
            m_TransformIntoWcs = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "TransformIntoWcs"));
            // The four tolerance children are separate double editors, and this class applies no
            // shared range or ordering check to them.
            m_CurveTolerance = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "CurveTolerance"));
            m_ToolTolerance = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ToolTolerance"));
            m_WorkpieceTolerance = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "WorkpieceTolerance"));
            m_MachineTolerance = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MachineTolerance"));
            // The thread rendering child goes to the nested editor below, which adds nothing to
            // its base except a disposed flag.
            m_RenderThreadsAs = new EditableThreadRenderingViewModel(global::ManagedUI.Interop.NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering>(model, "RenderThreadsAs"));
            m_UseCompensation = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "UseCompensation"));
            m_IsToolCenterPointControlEnabled = new ManagedUI.Interop.EditableBoolViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "IsToolCenterPointControlEnabled"));
            m_MaximumDistance = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MaximumDistance"));
            m_MaximumAngleChange = new ManagedUI.Interop.EditableDoubleViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MaximumAngleChange"));
            // Commands come from the host by name and are kept only as ICommand. Whether a command
            // can be disposed is decided later, in its destroyer, by a runtime cast.
            m_OpenPostSettingsCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "OpenPostSettingsCommand");
            m_SelectStockOverrideFromStockModelCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "SelectStockOverrideFromStockModelCommand");
            m_SelectStockOverrideFromFileCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "SelectStockOverrideFromFileCommand");
            m_SelectStockOverrideFromEntityCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "SelectStockOverrideFromEntityCommand");
            m_SelectPositionCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "SelectPositionCommand");
            m_ShowLicenseCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "ShowLicenseCommand");
            // Destroyers are registered in the same order the fields were built, one for each
            // field. They are private and nothing else in this class calls them, so they are
            // reached only through these registrations.
            RegisterPropertyDestroyer(DestroyMachineNameProperty);
            RegisterPropertyDestroyer(DestroyMachineReferencesProperty);
            RegisterPropertyDestroyer(DestroyUseExternalPostProperty);
            RegisterPropertyDestroyer(DestroyShowMachineHousingProperty);
            RegisterPropertyDestroyer(DestroyShowMachineTableProperty);
            RegisterPropertyDestroyer(DestroyShowMachineHeadProperty);
            RegisterPropertyDestroyer(DestroyShowMachineComponentsProperty);
            RegisterPropertyDestroyer(DestroyShowStockProperty);
            RegisterPropertyDestroyer(DestroyShowFixturesProperty);
            RegisterPropertyDestroyer(DestroyEnableStockOverrideProperty);
            RegisterPropertyDestroyer(DestroyStockOverrideDescriptionProperty);
            RegisterPropertyDestroyer(DestroyPositionMachineByProperty);
            RegisterPropertyDestroyer(DestroyXProperty);
            RegisterPropertyDestroyer(DestroyYProperty);
            RegisterPropertyDestroyer(DestroyZProperty);
            RegisterPropertyDestroyer(DestroyTransformIntoWcsProperty);
            RegisterPropertyDestroyer(DestroyCurveToleranceProperty);
            RegisterPropertyDestroyer(DestroyToolToleranceProperty);
            RegisterPropertyDestroyer(DestroyWorkpieceToleranceProperty);
            RegisterPropertyDestroyer(DestroyMachineToleranceProperty);
            RegisterPropertyDestroyer(DestroyRenderThreadsAsProperty);
            RegisterPropertyDestroyer(DestroyUseCompensationProperty);
            RegisterPropertyDestroyer(DestroyIsToolCenterPointControlEnabledProperty);
            RegisterPropertyDestroyer(DestroyMaximumDistanceProperty);
            RegisterPropertyDestroyer(DestroyMaximumAngleChangeProperty);
            RegisterPropertyDestroyer(DestroyOpenPostSettingsCommandProperty);
            RegisterPropertyDestroyer(DestroySelectStockOverrideFromStockModelCommandProperty);
            RegisterPropertyDestroyer(DestroySelectStockOverrideFromFileCommandProperty);
            RegisterPropertyDestroyer(DestroySelectStockOverrideFromEntityCommandProperty);
            RegisterPropertyDestroyer(DestroySelectPositionCommandProperty);
            RegisterPropertyDestroyer(DestroyShowLicenseCommandProperty);
        }

        /// <summary>
        /// Every getter returns its backing field directly, so once the matching destroyer has run
        /// the property yields null rather than a disposed editor.
        /// </summary>
        public ManagedUI.Interop.EditableStringViewModel MachineName => m_MachineName;

        public ManagedUI.Interop.EditableBoolViewModel UseExternalPost => m_UseExternalPost;

        public ManagedUI.Interop.EditableBoolViewModel ShowMachineHousing => m_ShowMachineHousing;

        public ManagedUI.Interop.EditableBoolViewModel ShowMachineTable => m_ShowMachineTable;

        public ManagedUI.Interop.EditableBoolViewModel ShowMachineHead => m_ShowMachineHead;

        public ManagedUI.Interop.EditableBoolViewModel ShowMachineComponents => m_ShowMachineComponents;

        public ManagedUI.Interop.EditableBoolViewModel ShowStock => m_ShowStock;

        public ManagedUI.Interop.EditableBoolViewModel ShowFixtures => m_ShowFixtures;

        public ManagedUI.Interop.EditableBoolViewModel EnableStockOverride => m_EnableStockOverride;

        public ManagedUI.Interop.EditableStringViewModel StockOverrideDescription => m_StockOverrideDescription;

        /// <summary>
        /// PositionMachineBy and RenderThreadsAs expose the nested editor types, so callers get the
        /// concrete class rather than an interop base type.
        /// </summary>
        public EditablePositionViewModel PositionMachineBy => m_PositionMachineBy;

        public ManagedUI.Interop.EditableDoubleViewModel X => m_X;

        public ManagedUI.Interop.EditableDoubleViewModel Y => m_Y;

        public ManagedUI.Interop.EditableDoubleViewModel Z => m_Z;

        public ManagedUI.Interop.EditableBoolViewModel TransformIntoWcs => m_TransformIntoWcs;

        public ManagedUI.Interop.EditableDoubleViewModel CurveTolerance => m_CurveTolerance;

        public ManagedUI.Interop.EditableDoubleViewModel ToolTolerance => m_ToolTolerance;

        public ManagedUI.Interop.EditableDoubleViewModel WorkpieceTolerance => m_WorkpieceTolerance;

        public ManagedUI.Interop.EditableDoubleViewModel MachineTolerance => m_MachineTolerance;

        public EditableThreadRenderingViewModel RenderThreadsAs => m_RenderThreadsAs;

        public ManagedUI.Interop.EditableBoolViewModel UseCompensation => m_UseCompensation;

        public ManagedUI.Interop.EditableBoolViewModel IsToolCenterPointControlEnabled => m_IsToolCenterPointControlEnabled;

        public ManagedUI.Interop.EditableDoubleViewModel MaximumDistance => m_MaximumDistance;

        public ManagedUI.Interop.EditableDoubleViewModel MaximumAngleChange => m_MaximumAngleChange;

        /// <summary>
        /// The explicit values fix Accurate at 0 and Simple at 1, so reordering the members does
        /// not change the integer each name maps to.
        /// </summary>
        public enum ThreadRendering
        {
            Accurate = 0,
            Simple = 1
        }

        /// <summary>
        /// Automatic is 0 and Manual is 1. As with ThreadRendering, the explicit values keep each
        /// name's integer stable if the members are reordered.
        /// </summary>
        public enum Position
        {
            Automatic = 0,
            Manual = 1
        }

        #region editables

        #region MachineName

        /// <summary>
        /// Set once in the constructor and cleared only by DestroyMachineNameProperty.
        /// </summary>
        private ManagedUI.Interop.EditableStringViewModel m_MachineName;

        /// <summary>
        /// Every destroyer in this class takes the same four steps: mark teardown, detach the
        /// field, notify, then dispose the detached editor. A second run finds the field already
        /// null, raises the notification again and skips disposal through the null-conditional
        /// call.
        /// </summary>
        private void DestroyMachineNameProperty()
        {
            // Set first, so the flag already reads true by the time PropertyChanged fires below.
            // Nothing in this class clears it again.
            m_InPropertyDestroyer = true;
            // The old editor is kept in a local so it can still be disposed after the field no
            // longer refers to it.
            ManagedUI.Interop.EditableStringViewModel oldValue = m_MachineName;
            m_MachineName = null;
            // Any listener that re-reads MachineName during this event gets null, because the
            // field was cleared on the line above.
            RaisePropertyChanged("MachineName");
            // m_MachineName must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            // Keeps this view model reachable until the destroyer has finished, so it cannot
            // become eligible for collection partway through the teardown.
            GC.KeepAlive(this);
        }

        #endregion

        #region MachineReferences

        /// <summary>
        /// Holds the machine reference items. Its own Dispose detaches its native observer and
        /// disposes each item it contains.
        /// </summary>
        private ManagedUI.Interop.MachineReferenceCollection m_MachineReferences;

        /// <summary>
        /// Read-only from outside, because the collection type exposes its items for reading only.
        /// </summary>
        public ManagedUI.Interop.MachineReferenceCollection MachineReferences => m_MachineReferences;

        /// <summary>
        /// Disposing the collection here cascades to every non-null item in it, so bindings should
        /// not use the item view models after this runs.
        /// </summary>
        private void DestroyMachineReferencesProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.MachineReferenceCollection oldValue = m_MachineReferences;
            m_MachineReferences = null;
            RaisePropertyChanged("MachineReferences");
            // m_MachineReferences must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region UseExternalPost

        private ManagedUI.Interop.EditableBoolViewModel m_UseExternalPost;

        /// <summary>
        /// After this runs, UseExternalPost returns null and the previous boolean editor is
        /// disposed. A repeat call only raises the notification again.
        /// </summary>
        private void DestroyUseExternalPostProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_UseExternalPost;
            m_UseExternalPost = null;
            RaisePropertyChanged("UseExternalPost");
            // m_UseExternalPost must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowMachineHousing

        private ManagedUI.Interop.EditableBoolViewModel m_ShowMachineHousing;

        /// <summary>
        /// Tears down ShowMachineHousing. The field is cleared first so the change notification
        /// reports null, and then the old editor is disposed.
        /// </summary>
        private void DestroyShowMachineHousingProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowMachineHousing;
            m_ShowMachineHousing = null;
            RaisePropertyChanged("ShowMachineHousing");
            // m_ShowMachineHousing must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowMachineTable

        private ManagedUI.Interop.EditableBoolViewModel m_ShowMachineTable;

        /// <summary>
        /// Gives ShowMachineTable the same teardown. It is independent of the other Show flags, so
        /// each of them is detached and notified separately.
        /// </summary>
        private void DestroyShowMachineTableProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowMachineTable;
            m_ShowMachineTable = null;
            RaisePropertyChanged("ShowMachineTable");
            // m_ShowMachineTable must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowMachineHead

        private ManagedUI.Interop.EditableBoolViewModel m_ShowMachineHead;

        /// <summary>
        /// Releases the ShowMachineHead editor. This destroyer does not depend on any other
        /// destroyer having run first.
        /// </summary>
        private void DestroyShowMachineHeadProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowMachineHead;
            m_ShowMachineHead = null;
            RaisePropertyChanged("ShowMachineHead");
            // m_ShowMachineHead must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowMachineComponents

        private ManagedUI.Interop.EditableBoolViewModel m_ShowMachineComponents;

        /// <summary>
        /// Clears ShowMachineComponents and disposes its editor. Bindings to it see null from the
        /// PropertyChanged event onward.
        /// </summary>
        private void DestroyShowMachineComponentsProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowMachineComponents;
            m_ShowMachineComponents = null;
            RaisePropertyChanged("ShowMachineComponents");
            // m_ShowMachineComponents must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowStock

        private ManagedUI.Interop.EditableBoolViewModel m_ShowStock;

        /// <summary>
        /// Tears down the ShowStock editor in the shared order: flag, clear, notify, dispose.
        /// </summary>
        private void DestroyShowStockProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowStock;
            m_ShowStock = null;
            RaisePropertyChanged("ShowStock");
            // m_ShowStock must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowFixtures

        private ManagedUI.Interop.EditableBoolViewModel m_ShowFixtures;

        /// <summary>
        /// Detaches ShowFixtures before notifying, so a binding never reads the editor after it has
        /// been disposed.
        /// </summary>
        private void DestroyShowFixturesProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_ShowFixtures;
            m_ShowFixtures = null;
            RaisePropertyChanged("ShowFixtures");
            // m_ShowFixtures must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region EnableStockOverride

        private ManagedUI.Interop.EditableBoolViewModel m_EnableStockOverride;

        /// <summary>
        /// Clearing EnableStockOverride leaves StockOverrideDescription alone. Each has its own
        /// destroyer, and both must run to release both editors.
        /// </summary>
        private void DestroyEnableStockOverrideProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_EnableStockOverride;
            m_EnableStockOverride = null;
            RaisePropertyChanged("EnableStockOverride");
            // m_EnableStockOverride must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region StockOverrideDescription

        private ManagedUI.Interop.EditableStringViewModel m_StockOverrideDescription;

        /// <summary>
        /// Disposes the string editor for the override description only after its PropertyChanged
        /// has gone out with the field already null.
        /// </summary>
        private void DestroyStockOverrideDescriptionProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableStringViewModel oldValue = m_StockOverrideDescription;
            m_StockOverrideDescription = null;
            RaisePropertyChanged("StockOverrideDescription");
            // m_StockOverrideDescription must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region PositionMachineBy

        private EditablePositionViewModel m_PositionMachineBy;

        /// <summary>
        /// Disposing the nested position editor runs its Dispose override, which marks it disposed
        /// and then defers to the position editor base.
        /// </summary>
        private void DestroyPositionMachineByProperty()
        {
            m_InPropertyDestroyer = true;
            EditablePositionViewModel oldValue = m_PositionMachineBy;
            m_PositionMachineBy = null;
            RaisePropertyChanged("PositionMachineBy");
            // m_PositionMachineBy must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region X

        private ManagedUI.Interop.EditableDoubleViewModel m_X;

        /// <summary>
        /// Tears down X alone. Y and Z keep their editors until their own destroyers run.
        /// </summary>
        private void DestroyXProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_X;
            m_X = null;
            RaisePropertyChanged("X");
            // m_X must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region Y

        private ManagedUI.Interop.EditableDoubleViewModel m_Y;

        /// <summary>
        /// Y follows the same teardown as X, with no ordering required between them.
        /// </summary>
        private void DestroyYProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_Y;
            m_Y = null;
            RaisePropertyChanged("Y");
            // m_Y must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region Z

        private ManagedUI.Interop.EditableDoubleViewModel m_Z;

        /// <summary>
        /// Z is detached and notified independently, completing the three coordinate editors only
        /// once all three destroyers have run.
        /// </summary>
        private void DestroyZProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_Z;
            m_Z = null;
            RaisePropertyChanged("Z");
            // m_Z must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region TransformIntoWcs

        private ManagedUI.Interop.EditableBoolViewModel m_TransformIntoWcs;

        /// <summary>
        /// Clears TransformIntoWcs and disposes its boolean editor after the change notification.
        /// </summary>
        private void DestroyTransformIntoWcsProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_TransformIntoWcs;
            m_TransformIntoWcs = null;
            RaisePropertyChanged("TransformIntoWcs");
            // m_TransformIntoWcs must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region CurveTolerance

        private ManagedUI.Interop.EditableDoubleViewModel m_CurveTolerance;

        /// <summary>
        /// Releases the curve tolerance editor. The other tolerances are unaffected until their own
        /// destroyers run.
        /// </summary>
        private void DestroyCurveToleranceProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_CurveTolerance;
            m_CurveTolerance = null;
            RaisePropertyChanged("CurveTolerance");
            // m_CurveTolerance must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ToolTolerance

        private ManagedUI.Interop.EditableDoubleViewModel m_ToolTolerance;

        /// <summary>
        /// Same teardown for the tool tolerance editor.
        /// </summary>
        private void DestroyToolToleranceProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_ToolTolerance;
            m_ToolTolerance = null;
            RaisePropertyChanged("ToolTolerance");
            // m_ToolTolerance must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region WorkpieceTolerance

        private ManagedUI.Interop.EditableDoubleViewModel m_WorkpieceTolerance;

        /// <summary>
        /// Same teardown for the workpiece tolerance editor. Its getter returns null from the
        /// notification onward.
        /// </summary>
        private void DestroyWorkpieceToleranceProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_WorkpieceTolerance;
            m_WorkpieceTolerance = null;
            RaisePropertyChanged("WorkpieceTolerance");
            // m_WorkpieceTolerance must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region MachineTolerance

        private ManagedUI.Interop.EditableDoubleViewModel m_MachineTolerance;

        /// <summary>
        /// Releases the machine tolerance editor, the last of the four tolerance fields.
        /// </summary>
        private void DestroyMachineToleranceProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_MachineTolerance;
            m_MachineTolerance = null;
            RaisePropertyChanged("MachineTolerance");
            // m_MachineTolerance must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region RenderThreadsAs

        private EditableThreadRenderingViewModel m_RenderThreadsAs;

        /// <summary>
        /// Disposing the nested thread rendering editor runs its override, which flags it and then
        /// calls the rendering editor base.
        /// </summary>
        private void DestroyRenderThreadsAsProperty()
        {
            m_InPropertyDestroyer = true;
            EditableThreadRenderingViewModel oldValue = m_RenderThreadsAs;
            m_RenderThreadsAs = null;
            RaisePropertyChanged("RenderThreadsAs");
            // m_RenderThreadsAs must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region UseCompensation

        private ManagedUI.Interop.EditableBoolViewModel m_UseCompensation;

        /// <summary>
        /// Clears UseCompensation before raising its change, then disposes the old editor.
        /// </summary>
        private void DestroyUseCompensationProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_UseCompensation;
            m_UseCompensation = null;
            RaisePropertyChanged("UseCompensation");
            // m_UseCompensation must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region IsToolCenterPointControlEnabled

        private ManagedUI.Interop.EditableBoolViewModel m_IsToolCenterPointControlEnabled;

        /// <summary>
        /// Tears down IsToolCenterPointControlEnabled in the shared order. A repeat call skips
        /// disposal because the field is then null.
        /// </summary>
        private void DestroyIsToolCenterPointControlEnabledProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableBoolViewModel oldValue = m_IsToolCenterPointControlEnabled;
            m_IsToolCenterPointControlEnabled = null;
            RaisePropertyChanged("IsToolCenterPointControlEnabled");
            // m_IsToolCenterPointControlEnabled must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region MaximumDistance

        private ManagedUI.Interop.EditableDoubleViewModel m_MaximumDistance;

        /// <summary>
        /// Releases the MaximumDistance editor. MaximumAngleChange is handled by its own destroyer
        /// below.
        /// </summary>
        private void DestroyMaximumDistanceProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_MaximumDistance;
            m_MaximumDistance = null;
            RaisePropertyChanged("MaximumDistance");
            // m_MaximumDistance must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region MaximumAngleChange

        private ManagedUI.Interop.EditableDoubleViewModel m_MaximumAngleChange;

        /// <summary>
        /// Releases the MaximumAngleChange editor, the last editable field.
        /// </summary>
        private void DestroyMaximumAngleChangeProperty()
        {
            m_InPropertyDestroyer = true;
            ManagedUI.Interop.EditableDoubleViewModel oldValue = m_MaximumAngleChange;
            m_MaximumAngleChange = null;
            RaisePropertyChanged("MaximumAngleChange");
            // m_MaximumAngleChange must be NULL before disposal to avoid crash
            oldValue?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #endregion

        #region commands

        #region OpenPostSettingsCommand

        /// <summary>
        /// Host command for the post settings action. This class stores and exposes it but never
        /// executes it.
        /// </summary>
        private ICommand m_OpenPostSettingsCommand;

        /// <summary>
        /// Gives descriptor-based consumers the same name as the property itself.
        /// </summary>
        [DisplayName("OpenPostSettingsCommand")]
        public ICommand OpenPostSettingsCommand => m_OpenPostSettingsCommand;

        /// <summary>
        /// Commands are torn down like the editors, except that disposal happens only when the
        /// command object also implements IDisposable. A plain ICommand is simply dropped.
        /// </summary>
        private void DestroyOpenPostSettingsCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_OpenPostSettingsCommand;
            m_OpenPostSettingsCommand = null;
            RaisePropertyChanged("OpenPostSettingsCommand");
            // m_OpenPostSettingsCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region SelectStockOverrideFromStockModelCommand

        /// <summary>
        /// Host command for choosing the override stock from a stock model, exposed as-is to
        /// bindings.
        /// </summary>
        private ICommand m_SelectStockOverrideFromStockModelCommand;

        [DisplayName("SelectStockOverrideFromStockModelCommand")]
        public ICommand SelectStockOverrideFromStockModelCommand => m_SelectStockOverrideFromStockModelCommand;

        /// <summary>
        /// Clears and notifies before the conditional disposal, so a bound button sees a null
        /// command rather than a disposed one.
        /// </summary>
        private void DestroySelectStockOverrideFromStockModelCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_SelectStockOverrideFromStockModelCommand;
            m_SelectStockOverrideFromStockModelCommand = null;
            RaisePropertyChanged("SelectStockOverrideFromStockModelCommand");
            // m_SelectStockOverrideFromStockModelCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region SelectStockOverrideFromFileCommand

        /// <summary>
        /// Host command for choosing the override stock from a file.
        /// </summary>
        private ICommand m_SelectStockOverrideFromFileCommand;

        [DisplayName("SelectStockOverrideFromFileCommand")]
        public ICommand SelectStockOverrideFromFileCommand => m_SelectStockOverrideFromFileCommand;

        /// <summary>
        /// Same command teardown. If the command does not implement IDisposable, nothing is
        /// released beyond the dropped reference.
        /// </summary>
        private void DestroySelectStockOverrideFromFileCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_SelectStockOverrideFromFileCommand;
            m_SelectStockOverrideFromFileCommand = null;
            RaisePropertyChanged("SelectStockOverrideFromFileCommand");
            // m_SelectStockOverrideFromFileCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region SelectStockOverrideFromEntityCommand

        /// <summary>
        /// Host command for choosing the override stock from an entity.
        /// </summary>
        private ICommand m_SelectStockOverrideFromEntityCommand;

        [DisplayName("SelectStockOverrideFromEntityCommand")]
        public ICommand SelectStockOverrideFromEntityCommand => m_SelectStockOverrideFromEntityCommand;

        /// <summary>
        /// Drops the entity selection command and disposes it only if its runtime type allows it.
        /// </summary>
        private void DestroySelectStockOverrideFromEntityCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_SelectStockOverrideFromEntityCommand;
            m_SelectStockOverrideFromEntityCommand = null;
            RaisePropertyChanged("SelectStockOverrideFromEntityCommand");
            // m_SelectStockOverrideFromEntityCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region SelectPositionCommand

        /// <summary>
        /// Host command for picking a position, kept separately from the PositionMachineBy editor.
        /// </summary>
        private ICommand m_SelectPositionCommand;

        [DisplayName("SelectPositionCommand")]
        public ICommand SelectPositionCommand => m_SelectPositionCommand;

        /// <summary>
        /// Tears down the position selection command independently of the position editor's own
        /// destroyer.
        /// </summary>
        private void DestroySelectPositionCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_SelectPositionCommand;
            m_SelectPositionCommand = null;
            RaisePropertyChanged("SelectPositionCommand");
            // m_SelectPositionCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #region ShowLicenseCommand

        /// <summary>
        /// Host command for showing the license, exposed under its own display name like the other
        /// commands.
        /// </summary>
        private ICommand m_ShowLicenseCommand;

        [DisplayName("ShowLicenseCommand")]
        public ICommand ShowLicenseCommand => m_ShowLicenseCommand;

        /// <summary>
        /// The last registered destroyer, with the same detach, notify, then conditional dispose
        /// sequence.
        /// </summary>
        private void DestroyShowLicenseCommandProperty()
        {
            m_InPropertyDestroyer = true;
            ICommand oldValue = m_ShowLicenseCommand;
            m_ShowLicenseCommand = null;
            RaisePropertyChanged("ShowLicenseCommand");
            // m_ShowLicenseCommand must be NULL before disposal to avoid crash
            (oldValue as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        #endregion

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Set on the first disposing call and not read anywhere else in this class.
        /// </summary>
        private bool m_IsDisposed; // To detect redundant calls

        /// <summary>
        /// Disposes no editor or command directly, since each of those is released only by its
        /// registered destroyer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!m_IsDisposed)
                {
                    m_IsDisposed = true;
                }
            }
            // Reached on every call, including the finalizer path where disposing is false and
            // repeat calls after the flag is set.
            base.Dispose(disposing);
        }

        #endregion

        #region nested Editable classes

        /// <summary>
        /// Adapts the typed native position child to the shared position editor, adding only a
        /// disposed flag.
        /// </summary>
        public class EditablePositionViewModel : ManagedUI.Interop.PositionValueEditor
        {
            /// <summary>
            /// The typed pointer goes straight to the base constructor, and this class keeps no
            /// copy of it.
            /// </summary>
            public unsafe EditablePositionViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditablePosition* model)
                : base(model)
            {
            }

            #region IDisposable Support

            private bool m_IsDisposed; // To detect redundant calls

            /// <summary>
            /// Marks the editor disposed on the first disposing call and always calls the base, so
            /// any release of the native child happens there rather than here.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                base.Dispose(disposing);
            }

            #endregion
        }

        /// <summary>
        /// Adapts the typed native thread rendering child to the shared rendering editor, with no
        /// members beyond a disposed flag.
        /// </summary>
        public class EditableThreadRenderingViewModel : ManagedUI.Interop.RenderingValueEditor
        {
            /// <summary>
            /// Hands the typed pointer to the rendering editor base without storing it.
            /// </summary>
            public unsafe EditableThreadRenderingViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.ISimulation.IEditableThreadRendering* model)
                : base(model)
            {
            }

            #region IDisposable Support

            private bool m_IsDisposed; // To detect redundant calls

            /// <summary>
            /// Flags the first disposing call, then defers to the base on every call, whether
            /// disposing or finalizing.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (!m_IsDisposed)
                    {
                        m_IsDisposed = true;
                    }
                }
                base.Dispose(disposing);
            }

            #endregion
        }

        #endregion
    }
}
