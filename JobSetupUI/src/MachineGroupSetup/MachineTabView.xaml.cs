/*
 * A user control for the machine tab; its constructor only loads the XAML markup and adds nothing
 * else.
 */
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Interaction logic for MachineTabView.xaml
    /// </summary>
    public partial class MachineTabView : UserControl
    {
        #region Constructors
        public MachineTabView()
        {
            InitializeComponent();
        }
        #endregion Constructors
    }
}
