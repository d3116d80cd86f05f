/*
 * WPF user control whose constructor does nothing beyond loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup {
    /// <summary>
    /// Interaction logic for ToolSettingsTabView.xaml
    /// </summary>
    public partial class ToolSettingsTabView : UserControl {
        public ToolSettingsTabView() {
            // Call before touching any named child element, which exists only afterwards.
            InitializeComponent();
        }
    }
}
