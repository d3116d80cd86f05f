/*
 * A user control for common preview settings whose code-behind adds three dependency properties: a
 * colour label string and two tool tip objects. Each defaults to null, and the Localizability
 * attributes mark them as a label and tool tips for localization tools.
 */
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.MachineGroupSetup
{
    /// <summary>
    /// Interaction logic for CommonPreviewSettingsView.xaml
    /// </summary>
    public partial class CommonPreviewSettingsView : UserControl
    {
        #region DependencyProperties
        /// <summary>
        /// The registered name must match the wrapper property name, because XAML and bindings find
        /// the property by that name.
        /// </summary>
        public static readonly DependencyProperty ColorLabelProperty = DependencyProperty.Register(
            "ColorLabel", typeof(string), typeof(CommonPreviewSettingsView), new PropertyMetadata(null));
        [Localizability(LocalizationCategory.Label)]
        public string ColorLabel
        {
            // The wrapper only forwards to GetValue and SetValue, because bindings and styles set
            // the dependency property directly and skip any extra logic added here.
            get { return (string)GetValue(ColorLabelProperty); }
            set { SetValue(ColorLabelProperty, value); }
        }

        /// <summary>
        /// It is typed as object, so the tool tip can be plain text or a built element.
        /// </summary>
        public static readonly DependencyProperty ColorLabelToolTipProperty = DependencyProperty.Register(
            "ColorLabelToolTip", typeof(object), typeof(CommonPreviewSettingsView), new PropertyMetadata(null));
        [Localizability(LocalizationCategory.ToolTip)]
        public object ColorLabelToolTip
        {
            get { return GetValue(ColorLabelToolTipProperty); }
            set { SetValue(ColorLabelToolTipProperty, value); }
        }

        public static readonly DependencyProperty ColorLabelBorderToolTipProperty = DependencyProperty.Register(
            "ColorLabelBorderToolTip", typeof(object), typeof(CommonPreviewSettingsView), new PropertyMetadata(null));
        [Localizability(LocalizationCategory.ToolTip)]
        public object ColorLabelBorderToolTip
        {
            get { return GetValue(ColorLabelBorderToolTipProperty); }
            set { SetValue(ColorLabelBorderToolTipProperty, value); }
        }
        #endregion DependencyProperties

        #region Constructors
        public CommonPreviewSettingsView()
        {
            // This loads the XAML markup and must run before the named elements are used.
            InitializeComponent();
        }
        #endregion Constructors
    }
}
