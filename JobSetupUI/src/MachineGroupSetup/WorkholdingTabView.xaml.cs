namespace JobSetup.UI.MachineGroupSetup
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WorkholdingTabView.xaml
    /// </summary>
    public partial class WorkholdingTabView : UserControl
    {
        public WorkholdingTabView()
        {
            // Builds the fixtures expander with its selection list and the dynamic transform
            // expander from the XAML; named elements are null until this call returns.
            InitializeComponent();
        }
    }
}
