// Plain stand-in for QuameFen.Controls (not the real library): the controls that
// WorkholdingTabView.xaml places.
using ActiproSoftware.Windows.Controls.Grids;
using System.Windows.Controls;

namespace QuameFen.Controls
{
    public class AdvancedExpander : Expander
    {
    }

    public class ResizableTreeListBox : TreeListBox
    {
    }
}
