// Plain stand-in for ManagedUI.Shared.DragDrop.DragDropTreeItemAdapter (not the real library): the
// paths that DefaultTreeListBoxItemAdapter sets; the members it overrides are TreeItemAdapter's.
using ActiproSoftware.Windows.Controls.Grids;

namespace ManagedUI.Shared.DragDrop
{
    public class DragDropTreeItemAdapter : TreeItemAdapter
    {
        public string ChildrenPath { get; set; }
        public string IsSelectedPath { get; set; }
        public string IsExpandedPath { get; set; }
    }
}
