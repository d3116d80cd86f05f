// Plain stand-in for ManagedUI.Shared.DragDrop.DragDropTreeItemAdapter (not the real library): the
// paths and overridable members that DefaultTreeListBoxItemAdapter uses.
using ActiproSoftware.Windows.Controls.Grids;
using System.Collections;

namespace ManagedUI.Shared.DragDrop
{
    public class DragDropTreeItemAdapter
    {
        public string ChildrenPath { get; set; }
        public string IsSelectedPath { get; set; }
        public string IsExpandedPath { get; set; }

        public virtual bool CanHaveChildren(TreeListBox ownerControl, object item) => false;
        public virtual IEnumerable GetChildren(TreeListBox ownerControl, object item) => null;
        public virtual bool GetIsSelectable(TreeListBox ownerControl, object item) => true;
        public virtual bool GetIsSelected(TreeListBox ownerControl, object item) => false;
        public virtual void SetIsSelected(TreeListBox ownerControl, object item, bool value) { }
        public virtual bool GetIsExpanded(TreeListBox ownerControl, object item) => false;
        public virtual void SetIsExpanded(TreeListBox ownerControl, object item, bool value) { }
    }
}
