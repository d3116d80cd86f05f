/*
 * Code-behind for a WPF user control that builds its visual tree from XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup {
    /// <summary>
    /// Interaction logic for StockSetupTabView.xaml
    /// </summary>
    public partial class StockSetupTabView : UserControl {
        public StockSetupTabView() {
            // Parses the markup and wires up its declared elements and handlers.
            InitializeComponent();
        }
    }
}
