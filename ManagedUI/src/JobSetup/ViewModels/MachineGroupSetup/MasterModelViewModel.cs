/*
 * Exposes a native master model to bindings as a view model with a reference collection, two child
 * view models, six host commands and a derived IsMasterModelDefined flag. The constructor takes
 * each child and command from the native model by name through NativeBridge. It subscribes to the
 * collection so the flag follows its count, and registers one destroyer per exposed member with
 * the base. Each destroyer detaches its member by nulling the field, raising PropertyChanged for
 * it and only then disposing the old object. Dispose itself only marks a flag and leaves the rest
 * to the base.
 */
namespace JobSetup.ViewModels.MachineGroupSetup
{
   using System;
   
   public class MasterModelViewModel : global::ManagedUI.Interop.NativeModelViewModelBase2 {
      /// <summary>
      /// Order matters in this body: the collection must exist before the handler is attached and
      /// called, because the handler reads MasterModelReferences.
      /// </summary>
      public unsafe MasterModelViewModel(global::Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModel* model)
         : base(model, null) {
         // InitializeReferenceCollection assigns the field through ref, wrapping the native child
         // collection found under the name MasterModelReferences in a new
         // MasterModelReferenceViewModelCollection.
         InitializeReferenceCollection(ref m_MasterModelReferences, global::ManagedUI.Interop.NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IMasterModelReferenceCollection>(model, "MasterModelReferences"));
         ((global::System.Collections.Specialized.INotifyCollectionChanged)m_MasterModelReferences).CollectionChanged += OnMasterModelReferencesCollectionChanged;
         // Calls the handler once by hand with null event arguments so IsMasterModelDefined
         // matches the initial contents; the handler ignores both arguments. For example, a native
         // collection that already holds two references sets the flag to true before any change
         // event arrives.
         OnMasterModelReferencesCollectionChanged(m_MasterModelReferences, null);
         // Child view models are created directly around native children located by name, so this
         // instance owns them and their destroyers dispose them.
         m_PreviewSettings = new PreviewSettingsViewModel(global::ManagedUI.Interop.NativeBridge.Child<Cnc.JobSetup.MachineGroupSetup.Observable.IPreviewSettings>(model, "PreviewSettings"));
         m_EngineeringInformation = new EngineeringInformationViewModel(global::ManagedUI.Interop.NativeBridge.Child<StandardLayouts.NativeTarget>(model, "EngineeringInformation"));
         // Commands are not implemented in managed code; each is fetched by name from the native
         // model through NativeBridge.HostCommand, so the string here must match the name the
         // native model uses.
         m_RemoveAllCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "RemoveAllCommand");
         m_RemoveCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "RemoveCommand");
         m_AddFromLevelCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "AddFromLevelCommand");
         m_AddFromFileCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "AddFromFileCommand");
         m_AddFromSelectionCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "AddFromSelectionCommand");
         m_EditSelectionCommand = global::ManagedUI.Interop.NativeBridge.HostCommand(model, "EditSelectionCommand");
         // RegisterPropertyDestroyer skips a destroyer that is already in the chain, so these nine
         // registrations add nine distinct entries in this order.
         RegisterPropertyDestroyer(DestroyMasterModelReferencesProperty);
         RegisterPropertyDestroyer(DestroyPreviewSettingsProperty);
         RegisterPropertyDestroyer(DestroyEngineeringInformationProperty);
         RegisterPropertyDestroyer(DestroyRemoveAllCommandProperty);
         RegisterPropertyDestroyer(DestroyRemoveCommandProperty);
         RegisterPropertyDestroyer(DestroyAddFromLevelCommandProperty);
         RegisterPropertyDestroyer(DestroyAddFromFileCommandProperty);
         RegisterPropertyDestroyer(DestroyAddFromSelectionCommandProperty);
         RegisterPropertyDestroyer(DestroyEditSelectionCommandProperty);
      }

      public PreviewSettingsViewModel PreviewSettings => m_PreviewSettings;

      public EngineeringInformationViewModel EngineeringInformation => m_EngineeringInformation;

      
      #region Members
      private bool m_IsDisposed;
      private global::JobSetup.ViewModels.MachineGroupSetup.MasterModelReferenceViewModelCollection m_MasterModelReferences;
      private global::JobSetup.ViewModels.MachineGroupSetup.PreviewSettingsViewModel m_PreviewSettings;
      private global::JobSetup.ViewModels.MachineGroupSetup.EngineeringInformationViewModel m_EngineeringInformation;
      /// <summary>
      /// Backing value for IsMasterModelDefined, kept in step with the reference count by
      /// OnMasterModelReferencesCollectionChanged rather than read from the native model.
      /// </summary>
      private bool m_IsMasterModelDefined;
      private global::System.Windows.Input.ICommand m_RemoveAllCommand;
      private global::System.Windows.Input.ICommand m_RemoveCommand;
      private global::System.Windows.Input.ICommand m_AddFromLevelCommand;
      private global::System.Windows.Input.ICommand m_AddFromFileCommand;
      private global::System.Windows.Input.ICommand m_AddFromSelectionCommand;
      private global::System.Windows.Input.ICommand m_EditSelectionCommand;
      #endregion
      
      #region MasterModelReferences
      public global::JobSetup.ViewModels.MachineGroupSetup.MasterModelReferenceViewModelCollection MasterModelReferences {
         get {
            return m_MasterModelReferences;
         }
      }
      
      /// <summary>
      /// Detaches the reference collection. The field is nulled and the change raised before the
      /// old collection is disposed, so a listener that rereads the property gets null rather than
      /// a disposed object.
      /// </summary>
      private void DestroyMasterModelReferencesProperty() {
         // Marks the shared base flag before anything is torn down.
         m_InPropertyDestroyer = true;
         global::JobSetup.ViewModels.MachineGroupSetup.MasterModelReferenceViewModelCollection current = m_MasterModelReferences;
         m_MasterModelReferences = null;
         RaisePropertyChanged("MasterModelReferences");
         if (( current != null )) {
             ( (global::System.IDisposable) ( current ) ).Dispose();
         }
         // Keeps this instance reachable until the destroyer has finished, so it cannot be
         // finalized while the teardown is still running.
         GC.KeepAlive(this);
      }
      #endregion
      
      #region PreviewSettings
      /// <summary>
      /// Same detach order as the collection destroyer: null the field, notify, then dispose the
      /// old child view model.
      /// </summary>
      private void DestroyPreviewSettingsProperty() {
         m_InPropertyDestroyer = true;
         global::JobSetup.ViewModels.MachineGroupSetup.PreviewSettingsViewModel current = m_PreviewSettings;
         m_PreviewSettings = null;
         RaisePropertyChanged("PreviewSettings");
         // The direct cast to IDisposable would throw InvalidCastException for a child that does
         // not implement it. The null check covers a destroyer that runs after the field was
         // already cleared.
         if (( current != null )) {
             ( (global::System.IDisposable) ( current ) ).Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region EngineeringInformation
      private void DestroyEngineeringInformationProperty() {
         m_InPropertyDestroyer = true;
         global::JobSetup.ViewModels.MachineGroupSetup.EngineeringInformationViewModel current = m_EngineeringInformation;
         m_EngineeringInformation = null;
         RaisePropertyChanged("EngineeringInformation");
         if (( current != null )) {
             ( (global::System.IDisposable) ( current ) ).Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region IsMasterModelDefined
      /// <summary>
      /// Read-only to bindings; only the collection-changed handler sets it.
      /// </summary>
      public bool IsMasterModelDefined {
         [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
         get {
            return m_IsMasterModelDefined;
         }
         [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
         private set {
            // Raises PropertyChanged only when the value flips. For example, adding a second
            // reference keeps the flag true and raises nothing, while removing the last one
            // switches it to false and notifies.
            if ( m_IsMasterModelDefined != value ) {
               m_IsMasterModelDefined = value;
               RaisePropertyChanged(@"IsMasterModelDefined");
            }
         }
      }
      #endregion
      
      #region RemoveAllCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("RemoveAllCommand")]
      public global::System.Windows.Input.ICommand RemoveAllCommand {
         get {
            return m_RemoveAllCommand;
         }
      }
      
      /// <summary>
      /// Command destroyers follow the same order as the child ones, but dispose the old command
      /// only if it implements IDisposable, since a host command need not.
      /// </summary>
      private void DestroyRemoveAllCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_RemoveAllCommand;
         m_RemoveAllCommand = null;
         RaisePropertyChanged("RemoveAllCommand");
         // The as-cast yields null for a command that is not disposable, so such a command is
         // simply dropped after the notification.
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region RemoveCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("RemoveCommand")]
      public global::System.Windows.Input.ICommand RemoveCommand {
         get {
            return m_RemoveCommand;
         }
      }
      
      private void DestroyRemoveCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_RemoveCommand;
         m_RemoveCommand = null;
         RaisePropertyChanged("RemoveCommand");
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region AddFromLevelCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("AddFromLevelCommand")]
      public global::System.Windows.Input.ICommand AddFromLevelCommand {
         get {
            return m_AddFromLevelCommand;
         }
      }
      
      private void DestroyAddFromLevelCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_AddFromLevelCommand;
         m_AddFromLevelCommand = null;
         RaisePropertyChanged("AddFromLevelCommand");
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region AddFromFileCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("AddFromFileCommand")]
      public global::System.Windows.Input.ICommand AddFromFileCommand {
         get {
            return m_AddFromFileCommand;
         }
      }
      
      private void DestroyAddFromFileCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_AddFromFileCommand;
         m_AddFromFileCommand = null;
         RaisePropertyChanged("AddFromFileCommand");
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region AddFromSelectionCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("AddFromSelectionCommand")]
      public global::System.Windows.Input.ICommand AddFromSelectionCommand {
         get {
            return m_AddFromSelectionCommand;
         }
      }
      
      private void DestroyAddFromSelectionCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_AddFromSelectionCommand;
         m_AddFromSelectionCommand = null;
         RaisePropertyChanged("AddFromSelectionCommand");
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region EditSelectionCommand
      
      [global::System.ComponentModel.DisplayNameAttribute("EditSelectionCommand")]
      public global::System.Windows.Input.ICommand EditSelectionCommand {
         get {
            return m_EditSelectionCommand;
         }
      }
      
      private void DestroyEditSelectionCommandProperty() {
         m_InPropertyDestroyer = true;
         global::System.Windows.Input.ICommand _old_value = m_EditSelectionCommand;
         m_EditSelectionCommand = null;
         RaisePropertyChanged("EditSelectionCommand");
         global::System.IDisposable _disposable = ( _old_value as global::System.IDisposable );
         if (( _disposable != null )) {
            _disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      
      #region CollectionChanged
      
      /// <summary>
      /// Recomputes the flag from the current count on every collection change, whatever the change
      /// kind, so reset, add and remove notifications are all handled the same way.
      /// </summary>
      private void OnMasterModelReferencesCollectionChanged(global::System.Object sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
          IsMasterModelDefined = ( MasterModelReferences.Count > 0 );
          GC.KeepAlive(this);
      }
      #endregion
      
      #region Destructor

      [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
      protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
          // Only records disposal locally; the base Dispose releases the native model, its
          // observer handle and the model handle. The base call sits in finally so it runs even if
          // the local step throws.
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
   }
}
