/*
 * Wraps one native machine-setup target as a bindable view model. The constructor looks up each
 * named child of the native target and wraps it in a typed editable view model (string, bool, int
 * or double), and it fetches nine host commands by name. Each of the 32 exposed members has a
 * destroyer, registered with the base class, that sets the field to null, raises PropertyChanged
 * for that name and then disposes the old object. Getters return the current field, so a property
 * reads null after its destroyer has run. Dispose records the disposed state and always passes on
 * to the base class.
 */
using System;

using ManagedUI.Interop;

namespace JobSetup.ViewModels.MachineGroupSetup
{
   /// <summary>
   /// Every public member is get-only; a value or command changes only when its destroyer replaces
   /// it with null.
   /// </summary>
   public class MachineViewModel : NotifyingViewModel
   {
      /// <summary>
      /// Takes a raw native pointer. The same pointer goes to the base constructor and to all 32
      /// child and command lookups, so it has to stay valid throughout the constructor.
      /// </summary>
      public unsafe MachineViewModel(StandardLayouts.NativeTarget* model)
         : base(model) {
         // Each child is found by a string key equal to the name of the property it backs. The
         // matching destroyer raises PropertyChanged with that same string, so renaming a property
         // means changing both strings.
         m_GroupName = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "GroupName"));
         // Several settings come as a Full child and a plain child, here NCOutputFolderFull and
         // NCOutputFolder; each is a separate child with its own wrapper, field and destroyer.
         m_NCOutputFolderFull = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "NCOutputFolderFull"));
         m_NCOutputFolder = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "NCOutputFolder"));
         m_Comment = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Comment"));
         m_Description = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "Description"));
         m_MachineDefinitionFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "MachineDefinitionFilePath"));
         m_ControlDefinitionFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ControlDefinitionFilePath"));
         m_PostFilePathFull = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "PostFilePathFull"));
         m_PostFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "PostFilePath"));
         // Boolean children use EditableBoolViewModel. The wrapper type chosen here has to match
         // both the field's declared type and the local variable type in its destroyer, or the
         // code will not compile.
         m_ShowHousing = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ShowHousing"));
         // ToolLibraryFilePathFull and the paths after it repeat the Full and plain pairing.
         m_ToolLibraryFilePathFull = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ToolLibraryFilePathFull"));
         m_ToolLibraryFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ToolLibraryFilePath"));
         m_OperationLibraryFilePathFull = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OperationLibraryFilePathFull"));
         m_OperationLibraryFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OperationLibraryFilePath"));
         m_OperationDefaultsFilePathFull = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OperationDefaultsFilePathFull"));
         m_OperationDefaultsFilePath = new EditableStringViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "OperationDefaultsFilePath"));
         // The four Display children are all booleans and follow the same pattern as ShowHousing.
         m_DisplayOperationComments = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "DisplayOperationComments"));
         m_DisplayMachineName = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "DisplayMachineName"));
         m_DisplayGroupName = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "DisplayGroupName"));
         m_DisplayGroupComments = new EditableBoolViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "DisplayGroupComments"));
         // ProgramNumberDefault is the only child wrapped as an integer.
         m_ProgramNumberDefault = new EditableIntViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "ProgramNumberDefault"));
         // The two sequence-number settings are wrapped as doubles, so a start of 10 and an
         // increment of 5 are held as 10.0 and 5.0 rather than as integers.
         m_SequenceNumberStart = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "SequenceNumberStart"));
         m_SequenceNumberIncrement = new EditableDoubleViewModel(NativeBridge.Child<StandardLayouts.NativeTarget>(model, "SequenceNumberIncrement"));
         // Commands are not wrapped: the ICommand from HostCommand is stored as is. It is looked
         // up by the same name that its DisplayName attribute and change notification use.
         m_SelectNCOutputFolderCommand = NativeBridge.HostCommand(model, "SelectNCOutputFolderCommand");
         m_SelectMachineDefinitionFileCommand = NativeBridge.HostCommand(model, "SelectMachineDefinitionFileCommand");
         m_ConfigureMachineCommand = NativeBridge.HostCommand(model, "ConfigureMachineCommand");
         m_SelectToolLibraryFileCommand = NativeBridge.HostCommand(model, "SelectToolLibraryFileCommand");
         m_LaunchToolManagerCommand = NativeBridge.HostCommand(model, "LaunchToolManagerCommand");
         m_SelectOperationLibraryFileCommand = NativeBridge.HostCommand(model, "SelectOperationLibraryFileCommand");
         m_EditOperationLibraryCommand = NativeBridge.HostCommand(model, "EditOperationLibraryCommand");
         m_SelectOperationDefaultsFileCommand = NativeBridge.HostCommand(model, "SelectOperationDefaultsFileCommand");
         m_EditOperationDefaultsCommand = NativeBridge.HostCommand(model, "EditOperationDefaultsCommand");
         // RegisterPropertyDestroyer hands each teardown routine to the base class. One routine is
         // registered per exposed member, 23 values and then 9 commands, 32 in all, and each one
         // sets a single field to null.
         RegisterPropertyDestroyer(DestroyGroupNameProperty);
         RegisterPropertyDestroyer(DestroyNCOutputFolderFullProperty);
         RegisterPropertyDestroyer(DestroyNCOutputFolderProperty);
         RegisterPropertyDestroyer(DestroyCommentProperty);
         RegisterPropertyDestroyer(DestroyDescriptionProperty);
         RegisterPropertyDestroyer(DestroyMachineDefinitionFilePathProperty);
         RegisterPropertyDestroyer(DestroyControlDefinitionFilePathProperty);
         RegisterPropertyDestroyer(DestroyPostFilePathFullProperty);
         RegisterPropertyDestroyer(DestroyPostFilePathProperty);
         RegisterPropertyDestroyer(DestroyShowHousingProperty);
         RegisterPropertyDestroyer(DestroyToolLibraryFilePathFullProperty);
         RegisterPropertyDestroyer(DestroyToolLibraryFilePathProperty);
         RegisterPropertyDestroyer(DestroyOperationLibraryFilePathFullProperty);
         RegisterPropertyDestroyer(DestroyOperationLibraryFilePathProperty);
         RegisterPropertyDestroyer(DestroyOperationDefaultsFilePathFullProperty);
         RegisterPropertyDestroyer(DestroyOperationDefaultsFilePathProperty);
         RegisterPropertyDestroyer(DestroyDisplayOperationCommentsProperty);
         RegisterPropertyDestroyer(DestroyDisplayMachineNameProperty);
         RegisterPropertyDestroyer(DestroyDisplayGroupNameProperty);
         RegisterPropertyDestroyer(DestroyDisplayGroupCommentsProperty);
         RegisterPropertyDestroyer(DestroyProgramNumberDefaultProperty);
         RegisterPropertyDestroyer(DestroySequenceNumberStartProperty);
         RegisterPropertyDestroyer(DestroySequenceNumberIncrementProperty);
         // Command destroyers follow in the same order in which the commands were fetched above.
         RegisterPropertyDestroyer(DestroySelectNCOutputFolderCommandProperty);
         RegisterPropertyDestroyer(DestroySelectMachineDefinitionFileCommandProperty);
         RegisterPropertyDestroyer(DestroyConfigureMachineCommandProperty);
         RegisterPropertyDestroyer(DestroySelectToolLibraryFileCommandProperty);
         RegisterPropertyDestroyer(DestroyLaunchToolManagerCommandProperty);
         RegisterPropertyDestroyer(DestroySelectOperationLibraryFileCommandProperty);
         RegisterPropertyDestroyer(DestroyEditOperationLibraryCommandProperty);
         RegisterPropertyDestroyer(DestroySelectOperationDefaultsFileCommandProperty);
         RegisterPropertyDestroyer(DestroyEditOperationDefaultsCommandProperty);
      }

      /// <summary>
      /// Getters return the field with no null check, so GroupName reads null once
      /// DestroyGroupNameProperty has run; bindings learn of this through the PropertyChanged that
      /// destroyer raises.
      /// </summary>
      public EditableStringViewModel GroupName => m_GroupName;

      /// <summary>
      /// The Full and plain getters return independent objects; nothing in this class copies a
      /// value from one to the other.
      /// </summary>
      public EditableStringViewModel NCOutputFolderFull => m_NCOutputFolderFull;

      public EditableStringViewModel NCOutputFolder => m_NCOutputFolder;

      public EditableStringViewModel Comment => m_Comment;

      public EditableStringViewModel Description => m_Description;

      public EditableStringViewModel MachineDefinitionFilePath => m_MachineDefinitionFilePath;

      public EditableStringViewModel ControlDefinitionFilePath => m_ControlDefinitionFilePath;

      public EditableStringViewModel PostFilePathFull => m_PostFilePathFull;

      public EditableStringViewModel PostFilePath => m_PostFilePath;

      /// <summary>
      /// Returns the wrapper object, not a bool.
      /// </summary>
      public EditableBoolViewModel ShowHousing => m_ShowHousing;

      public EditableStringViewModel ToolLibraryFilePathFull => m_ToolLibraryFilePathFull;

      public EditableStringViewModel ToolLibraryFilePath => m_ToolLibraryFilePath;

      public EditableStringViewModel OperationLibraryFilePathFull => m_OperationLibraryFilePathFull;

      public EditableStringViewModel OperationLibraryFilePath => m_OperationLibraryFilePath;

      public EditableStringViewModel OperationDefaultsFilePathFull => m_OperationDefaultsFilePathFull;

      public EditableStringViewModel OperationDefaultsFilePath => m_OperationDefaultsFilePath;

      public EditableBoolViewModel DisplayOperationComments => m_DisplayOperationComments;

      public EditableBoolViewModel DisplayMachineName => m_DisplayMachineName;

      public EditableBoolViewModel DisplayGroupName => m_DisplayGroupName;

      public EditableBoolViewModel DisplayGroupComments => m_DisplayGroupComments;

      /// <summary>
      /// Returns the integer wrapper, which reads null after teardown like every other getter here.
      /// </summary>
      public EditableIntViewModel ProgramNumberDefault => m_ProgramNumberDefault;

      public EditableDoubleViewModel SequenceNumberStart => m_SequenceNumberStart;

      public EditableDoubleViewModel SequenceNumberIncrement => m_SequenceNumberIncrement;

      #region Member Variables

      /// <summary>
      /// Assigned in the constructor and cleared only by DestroyGroupNameProperty; each field below
      /// follows the same rule with its own destroyer.
      /// </summary>
      private EditableStringViewModel m_GroupName;

      private EditableStringViewModel m_NCOutputFolderFull;

      private EditableStringViewModel m_NCOutputFolder;

      private EditableStringViewModel m_Comment;

      private EditableStringViewModel m_Description;

      private EditableStringViewModel m_MachineDefinitionFilePath;

      private EditableStringViewModel m_ControlDefinitionFilePath;

      private EditableStringViewModel m_PostFilePathFull;

      private EditableStringViewModel m_PostFilePath;

      private EditableBoolViewModel m_ShowHousing;

      private EditableStringViewModel m_ToolLibraryFilePathFull;

      private EditableStringViewModel m_ToolLibraryFilePath;

      private EditableStringViewModel m_OperationLibraryFilePathFull;

      private EditableStringViewModel m_OperationLibraryFilePath;

      private EditableStringViewModel m_OperationDefaultsFilePathFull;

      private EditableStringViewModel m_OperationDefaultsFilePath;

      private EditableBoolViewModel m_DisplayOperationComments;

      private EditableBoolViewModel m_DisplayMachineName;

      private EditableBoolViewModel m_DisplayGroupName;

      private EditableBoolViewModel m_DisplayGroupComments;

      private EditableIntViewModel m_ProgramNumberDefault;

      private EditableDoubleViewModel m_SequenceNumberStart;

      private EditableDoubleViewModel m_SequenceNumberIncrement;

      /// <summary>
      /// Command fields are typed as ICommand, which does not extend IDisposable, so their
      /// destroyers test for it at run time.
      /// </summary>
      private System.Windows.Input.ICommand m_SelectNCOutputFolderCommand;

      private System.Windows.Input.ICommand m_SelectMachineDefinitionFileCommand;

      private System.Windows.Input.ICommand m_ConfigureMachineCommand;

      private System.Windows.Input.ICommand m_SelectToolLibraryFileCommand;

      private System.Windows.Input.ICommand m_LaunchToolManagerCommand;

      private System.Windows.Input.ICommand m_SelectOperationLibraryFileCommand;

      private System.Windows.Input.ICommand m_EditOperationLibraryCommand;

      private System.Windows.Input.ICommand m_SelectOperationDefaultsFileCommand;

      private System.Windows.Input.ICommand m_EditOperationDefaultsCommand;

      #endregion

      #region Property Destroyers

      /// <summary>
      /// Set by the first Dispose(true); Dispose(false) leaves it untouched.
      /// </summary>
      private bool m_IsDisposed;



      /// <summary>
      /// Teardown order for one value is: set the flag, swap the field to null, notify, then
      /// dispose the old object. Notifying before disposing lets bindings drop the old wrapper
      /// while it is still usable.
      /// </summary>
      private void DestroyGroupNameProperty() {
         // Set before RaisePropertyChanged, so it already reads true while that event's handlers
         // run.
         m_InPropertyDestroyer = true;
         // The old wrapper is held in a local so it can still be disposed after the field has been
         // cleared.
         EditableStringViewModel old = m_GroupName;
         // Clearing the field first means that any handler re-reading GroupName during the
         // notification gets null rather than an object about to be disposed.
         m_GroupName = null;
         RaisePropertyChanged("GroupName");
         // The null-conditional call covers a second run: the field is already null, so
         // PropertyChanged is raised again but Dispose is skipped.
         old?.Dispose();
         // Keeps this view model reachable until the teardown finishes, so it cannot be finalized
         // partway through.
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Same order as the GroupName destroyer; only the field and the notified name differ.
      /// </summary>
      private void DestroyNCOutputFolderFullProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_NCOutputFolderFull;
         m_NCOutputFolderFull = null;
         // The string must equal the property name exactly, or bindings on NCOutputFolderFull
         // never see it become null.
         RaisePropertyChanged("NCOutputFolderFull");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Tears down the plain NCOutputFolder child independently of its Full partner; running one
      /// leaves the other untouched.
      /// </summary>
      private void DestroyNCOutputFolderProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_NCOutputFolder;
         m_NCOutputFolder = null;
         RaisePropertyChanged("NCOutputFolder");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Comment is cleared and announced before its wrapper is disposed, as in every string
      /// destroyer.
      /// </summary>
      private void DestroyCommentProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_Comment;
         m_Comment = null;
         RaisePropertyChanged("Comment");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyDescriptionProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_Description;
         m_Description = null;
         RaisePropertyChanged("Description");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// MachineDefinitionFilePath teardown; the machine-definition select command has its own
      /// destroyer and is not affected.
      /// </summary>
      private void DestroyMachineDefinitionFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_MachineDefinitionFilePath;
         m_MachineDefinitionFilePath = null;
         RaisePropertyChanged("MachineDefinitionFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// ControlDefinitionFilePath has no select command in this class, only this value destroyer.
      /// </summary>
      private void DestroyControlDefinitionFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_ControlDefinitionFilePath;
         m_ControlDefinitionFilePath = null;
         RaisePropertyChanged("ControlDefinitionFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Clears PostFilePathFull only; PostFilePath is torn down by the next method.
      /// </summary>
      private void DestroyPostFilePathFullProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_PostFilePathFull;
         m_PostFilePathFull = null;
         RaisePropertyChanged("PostFilePathFull");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyPostFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_PostFilePath;
         m_PostFilePath = null;
         RaisePropertyChanged("PostFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Same sequence for a bool wrapper; the local is typed EditableBoolViewModel to match the
      /// field.
      /// </summary>
      private void DestroyShowHousingProperty() {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel old = m_ShowHousing;
         m_ShowHousing = null;
         RaisePropertyChanged("ShowHousing");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Tool library Full path teardown; SelectToolLibraryFileCommand is torn down separately.
      /// </summary>
      private void DestroyToolLibraryFilePathFullProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_ToolLibraryFilePathFull;
         m_ToolLibraryFilePathFull = null;
         RaisePropertyChanged("ToolLibraryFilePathFull");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyToolLibraryFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_ToolLibraryFilePath;
         m_ToolLibraryFilePath = null;
         RaisePropertyChanged("ToolLibraryFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Operation library Full path, notified under its exact property name before disposal.
      /// </summary>
      private void DestroyOperationLibraryFilePathFullProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_OperationLibraryFilePathFull;
         m_OperationLibraryFilePathFull = null;
         RaisePropertyChanged("OperationLibraryFilePathFull");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyOperationLibraryFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_OperationLibraryFilePath;
         m_OperationLibraryFilePath = null;
         RaisePropertyChanged("OperationLibraryFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Operation defaults Full path, with the same order of steps as above.
      /// </summary>
      private void DestroyOperationDefaultsFilePathFullProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_OperationDefaultsFilePathFull;
         m_OperationDefaultsFilePathFull = null;
         RaisePropertyChanged("OperationDefaultsFilePathFull");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyOperationDefaultsFilePathProperty() {
         m_InPropertyDestroyer = true;
         EditableStringViewModel old = m_OperationDefaultsFilePath;
         m_OperationDefaultsFilePath = null;
         RaisePropertyChanged("OperationDefaultsFilePath");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// The four Display destroyers differ only in field and name; each handles one bool wrapper.
      /// </summary>
      private void DestroyDisplayOperationCommentsProperty() {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel old = m_DisplayOperationComments;
         m_DisplayOperationComments = null;
         RaisePropertyChanged("DisplayOperationComments");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyDisplayMachineNameProperty() {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel old = m_DisplayMachineName;
         m_DisplayMachineName = null;
         RaisePropertyChanged("DisplayMachineName");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// DisplayGroupName is a bool setting, distinct from the GroupName string.
      /// </summary>
      private void DestroyDisplayGroupNameProperty() {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel old = m_DisplayGroupName;
         m_DisplayGroupName = null;
         RaisePropertyChanged("DisplayGroupName");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      private void DestroyDisplayGroupCommentsProperty() {
         m_InPropertyDestroyer = true;
         EditableBoolViewModel old = m_DisplayGroupComments;
         m_DisplayGroupComments = null;
         RaisePropertyChanged("DisplayGroupComments");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Integer wrapper teardown; if the field is already null, only the notification is raised.
      /// </summary>
      private void DestroyProgramNumberDefaultProperty() {
         m_InPropertyDestroyer = true;
         EditableIntViewModel old = m_ProgramNumberDefault;
         m_ProgramNumberDefault = null;
         RaisePropertyChanged("ProgramNumberDefault");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Double wrapper teardown for the sequence start; the increment has its own routine below.
      /// </summary>
      private void DestroySequenceNumberStartProperty() {
         m_InPropertyDestroyer = true;
         EditableDoubleViewModel old = m_SequenceNumberStart;
         m_SequenceNumberStart = null;
         RaisePropertyChanged("SequenceNumberStart");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Sequence increment teardown, the last of the 23 value destroyers.
      /// </summary>
      private void DestroySequenceNumberIncrementProperty() {
         m_InPropertyDestroyer = true;
         EditableDoubleViewModel old = m_SequenceNumberIncrement;
         m_SequenceNumberIncrement = null;
         RaisePropertyChanged("SequenceNumberIncrement");
         old?.Dispose();
         GC.KeepAlive(this);
      }

      /// <summary>
      /// DisplayNameAttribute gives the command property a display name equal to its own name, for
      /// tools that read component metadata, such as property grids.
      /// </summary>
      [System.ComponentModel.DisplayName("SelectNCOutputFolderCommand")]
      public System.Windows.Input.ICommand SelectNCOutputFolderCommand => m_SelectNCOutputFolderCommand;

      /// <summary>
      /// Command teardown mirrors the value teardown, except that the old object is disposed only
      /// when it implements IDisposable.
      /// </summary>
      private void DestroySelectNCOutputFolderCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_SelectNCOutputFolderCommand;
         m_SelectNCOutputFolderCommand = null;
         RaisePropertyChanged("SelectNCOutputFolderCommand");
         // The pattern test is false for null as well as for commands that do not implement
         // IDisposable, so both cases skip Dispose.
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         // Runs after the optional Dispose, keeping this instance reachable for the whole method.
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("SelectMachineDefinitionFileCommand")]
      public System.Windows.Input.ICommand SelectMachineDefinitionFileCommand => m_SelectMachineDefinitionFileCommand;

      /// <summary>
      /// Command destroyer for machine definition selection; it clears the field before notifying,
      /// as the value destroyers do.
      /// </summary>
      private void DestroySelectMachineDefinitionFileCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_SelectMachineDefinitionFileCommand;
         m_SelectMachineDefinitionFileCommand = null;
         RaisePropertyChanged("SelectMachineDefinitionFileCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("ConfigureMachineCommand")]
      public System.Windows.Input.ICommand ConfigureMachineCommand => m_ConfigureMachineCommand;

      private void DestroyConfigureMachineCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_ConfigureMachineCommand;
         m_ConfigureMachineCommand = null;
         RaisePropertyChanged("ConfigureMachineCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("SelectToolLibraryFileCommand")]
      public System.Windows.Input.ICommand SelectToolLibraryFileCommand => m_SelectToolLibraryFileCommand;

      private void DestroySelectToolLibraryFileCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_SelectToolLibraryFileCommand;
         m_SelectToolLibraryFileCommand = null;
         RaisePropertyChanged("SelectToolLibraryFileCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("LaunchToolManagerCommand")]
      public System.Windows.Input.ICommand LaunchToolManagerCommand => m_LaunchToolManagerCommand;

      private void DestroyLaunchToolManagerCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_LaunchToolManagerCommand;
         m_LaunchToolManagerCommand = null;
         RaisePropertyChanged("LaunchToolManagerCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("SelectOperationLibraryFileCommand")]
      public System.Windows.Input.ICommand SelectOperationLibraryFileCommand => m_SelectOperationLibraryFileCommand;

      private void DestroySelectOperationLibraryFileCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_SelectOperationLibraryFileCommand;
         m_SelectOperationLibraryFileCommand = null;
         RaisePropertyChanged("SelectOperationLibraryFileCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("EditOperationLibraryCommand")]
      public System.Windows.Input.ICommand EditOperationLibraryCommand => m_EditOperationLibraryCommand;

      /// <summary>
      /// EditOperationLibraryCommand and SelectOperationLibraryFileCommand are separate fields with
      /// separate destroyers.
      /// </summary>
      private void DestroyEditOperationLibraryCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_EditOperationLibraryCommand;
         m_EditOperationLibraryCommand = null;
         RaisePropertyChanged("EditOperationLibraryCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("SelectOperationDefaultsFileCommand")]
      public System.Windows.Input.ICommand SelectOperationDefaultsFileCommand => m_SelectOperationDefaultsFileCommand;

      private void DestroySelectOperationDefaultsFileCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_SelectOperationDefaultsFileCommand;
         m_SelectOperationDefaultsFileCommand = null;
         RaisePropertyChanged("SelectOperationDefaultsFileCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }

      [System.ComponentModel.DisplayName("EditOperationDefaultsCommand")]
      public System.Windows.Input.ICommand EditOperationDefaultsCommand => m_EditOperationDefaultsCommand;

      /// <summary>
      /// Last registered destroyer, the final entry in the constructor's list.
      /// </summary>
      private void DestroyEditOperationDefaultsCommandProperty() {
         m_InPropertyDestroyer = true;
         System.Windows.Input.ICommand old = m_EditOperationDefaultsCommand;
         m_EditOperationDefaultsCommand = null;
         RaisePropertyChanged("EditOperationDefaultsCommand");
         if (old is IDisposable disposable) {
            disposable.Dispose();
         }
         GC.KeepAlive(this);
      }
      #endregion
      #region Dispose Methods

      /// <summary>
      /// On .NET Framework this attribute opts the method in to corrupted-state exception handling;
      /// .NET Core and later ignore it.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         try {
            // Only explicit disposal records the state; a finalizer call with disposing false goes
            // straight to the base.
            if (disposing) {
               // The guard means repeated Dispose(true) calls leave the flag true and have no
               // other effect here.
               if (!m_IsDisposed) { m_IsDisposed = true; }
            }
         }
         finally {
            // Placed in finally so the base teardown runs even if the code above throws.
            base.Dispose(disposing);
         }
      }
      #endregion
   }
}
