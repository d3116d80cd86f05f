/*
 * A user control for engineering information that adds one dependency property, BreadCrumbHint,
 * which is a string and defaults to null.
 */
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Interaction logic for EngineeringInformationView.xaml
    /// </summary>
    public partial class EngineeringInformationView : UserControl
    {
        /// <summary>
        /// No CLR wrapper is declared here, so code reads and writes the property through GetValue
        /// and SetValue with this field.
        /// </summary>
        public static readonly DependencyProperty BreadCrumbHintProperty = DependencyProperty.Register(
            "BreadCrumbHint", typeof(string), typeof(EngineeringInformationView), new PropertyMetadata(null));

        public EngineeringInformationView()
        {
            InitializeComponent();
        }
    }
}
