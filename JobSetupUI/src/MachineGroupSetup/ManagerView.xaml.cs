/*
 * A user control for the manager view; its code-behind only loads the XAML markup and declares no
 * members of its own.
 */
using ManagedUI;
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Interaction logic for ManagerView.xaml
    /// </summary>
    public partial class ManagerView : UserControl
    {
        #region Constructors
        public ManagerView()
        {
            InitializeComponent();
        }
        #endregion Constructors
    }
}
