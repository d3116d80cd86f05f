/*
 * A user control for fixture preview settings; its constructor only loads the XAML markup and adds
 * no other behaviour.
 */
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Interaction logic for FixturePreviewSettingsView.xaml
    /// </summary>
    public partial class FixturePreviewSettingsView : UserControl
    {
        #region Constructors
        public FixturePreviewSettingsView()
        {
            InitializeComponent();
        }
        #endregion Constructors
    }
}
