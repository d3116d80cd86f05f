using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Strongly typed access to the tool tips of the machine tab.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class MachineTabViewToolTips
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal MachineTabViewToolTips()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("JobSetup.UI.MachineGroupSetup.MachineTabViewToolTips", typeof(MachineTabViewToolTips).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string CommentTextBox_ToolTip
        {
            get { return ResourceManager.GetString("CommentTextBox_ToolTip", resourceCulture); }
        }

        public static string ConfigureMachineButton_ToolTip
        {
            get { return ResourceManager.GetString("ConfigureMachineButton_ToolTip", resourceCulture); }
        }

        public static string ControlDefinitionFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("ControlDefinitionFilePathTextBox_ToolTip", resourceCulture); }
        }

        public static string DescriptionTextBox_ToolTip
        {
            get { return ResourceManager.GetString("DescriptionTextBox_ToolTip", resourceCulture); }
        }

        public static string DisplayGroupCommentsCheckBox_ToolTip
        {
            get { return ResourceManager.GetString("DisplayGroupCommentsCheckBox_ToolTip", resourceCulture); }
        }

        public static string DisplayGroupNameCheckBox_ToolTip
        {
            get { return ResourceManager.GetString("DisplayGroupNameCheckBox_ToolTip", resourceCulture); }
        }

        public static string DisplayMachineNameCheckBox_ToolTip
        {
            get { return ResourceManager.GetString("DisplayMachineNameCheckBox_ToolTip", resourceCulture); }
        }

        public static string DisplayOperationCommentsCheckBox_ToolTip
        {
            get { return ResourceManager.GetString("DisplayOperationCommentsCheckBox_ToolTip", resourceCulture); }
        }

        public static string EditOperationDefaultsButton_ToolTip
        {
            get { return ResourceManager.GetString("EditOperationDefaultsButton_ToolTip", resourceCulture); }
        }

        public static string EditOperationLibraryButton_ToolTip
        {
            get { return ResourceManager.GetString("EditOperationLibraryButton_ToolTip", resourceCulture); }
        }

        public static string GroupNameTextBox_ToolTip
        {
            get { return ResourceManager.GetString("GroupNameTextBox_ToolTip", resourceCulture); }
        }

        public static string HousingCheckBox_ToolTip
        {
            get { return ResourceManager.GetString("HousingCheckBox_ToolTip", resourceCulture); }
        }

        public static string LaunchToolManagerButton_ToolTip
        {
            get { return ResourceManager.GetString("LaunchToolManagerButton_ToolTip", resourceCulture); }
        }

        public static string MachineDefinitionFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("MachineDefinitionFilePathTextBox_ToolTip", resourceCulture); }
        }

        public static string NCOutputFolderTextBox_ToolTip
        {
            get { return ResourceManager.GetString("NCOutputFolderTextBox_ToolTip", resourceCulture); }
        }

        public static string OperationDefaultsFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("OperationDefaultsFilePathTextBox_ToolTip", resourceCulture); }
        }

        public static string OperationLibraryFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("OperationLibraryFilePathTextBox_ToolTip", resourceCulture); }
        }

        public static string PostFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("PostFilePathTextBox_ToolTip", resourceCulture); }
        }

        public static string ProgramNumberDefaultEvaluatorBox_ToolTip
        {
            get { return ResourceManager.GetString("ProgramNumberDefaultEvaluatorBox_ToolTip", resourceCulture); }
        }

        public static string SelectMachineDefinitionFileButton_ToolTip
        {
            get { return ResourceManager.GetString("SelectMachineDefinitionFileButton_ToolTip", resourceCulture); }
        }

        public static string SelectNCOutputFolderButton_ToolTip
        {
            get { return ResourceManager.GetString("SelectNCOutputFolderButton_ToolTip", resourceCulture); }
        }

        public static string SelectOperationDefaultsFilePathButton_ToolTip
        {
            get { return ResourceManager.GetString("SelectOperationDefaultsFilePathButton_ToolTip", resourceCulture); }
        }

        public static string SelectOperationLibraryFilePathButton_ToolTip
        {
            get { return ResourceManager.GetString("SelectOperationLibraryFilePathButton_ToolTip", resourceCulture); }
        }

        public static string SelectToolLibraryFilePathButton_ToolTip
        {
            get { return ResourceManager.GetString("SelectToolLibraryFilePathButton_ToolTip", resourceCulture); }
        }

        public static string SequenceNumberIncrementEvaluatorBox_ToolTip
        {
            get { return ResourceManager.GetString("SequenceNumberIncrementEvaluatorBox_ToolTip", resourceCulture); }
        }

        public static string SequenceNumberStartEvaluatorBox_ToolTip
        {
            get { return ResourceManager.GetString("SequenceNumberStartEvaluatorBox_ToolTip", resourceCulture); }
        }

        public static string ToolLibraryFilePathTextBox_ToolTip
        {
            get { return ResourceManager.GetString("ToolLibraryFilePathTextBox_ToolTip", resourceCulture); }
        }
    }
}
