/*
 * WPF user control code-behind; the constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup {
    /// <summary>
    /// Interaction logic for StockModelListModalView.xaml
    /// </summary>
    public partial class StockModelListModalView : UserControl
    {
        public StockModelListModalView()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
