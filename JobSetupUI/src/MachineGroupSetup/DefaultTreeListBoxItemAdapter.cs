/*
 * Tells a drag-and-drop tree list box how to walk the machine group view models. Workholding and
 * fixture reference items can hold children. Selection, expansion, active and name-editing state
 * are read from and written to fixture reference view models only. Any other item reports false,
 * and writes to it are dropped.
 */
using ActiproSoftware.Windows.Controls.Grids;
using JobSetup.ViewModels.MachineGroupSetup;
using ManagedUI;
using ManagedUI.Interop;
using System.Collections;

namespace JobSetup.UI.MachineGroupSetup
{
    public class DefaultTreeListBoxItemAdapter : ManagedUI.Shared.DragDrop.DragDropTreeItemAdapter
    {
        public DefaultTreeListBoxItemAdapter()
        {
            // These path strings are not checked by the compiler against the view-model property
            // names.
            base.ChildrenPath = "Children";
            base.IsSelectedPath = "IsSelected";
            base.IsExpandedPath = "IsExpanded";
        }

        public override bool CanHaveChildren(TreeListBox ownerControl, object item)
        {
            // This must agree with GetChildren: these are the two types for which it returns a
            // collection.
            return item is WorkholdingViewModel || item is FixtureReferenceViewModel;
        }

        public override IEnumerable GetChildren(TreeListBox ownerControl, object item)
        {
            // A workholding returns its root group's children, so the root group itself does not
            // appear as a node.
            if (item is WorkholdingViewModel viewModel) { return viewModel.RootGroup.Children; }
            else if (item is FixtureReferenceViewModel fixtureViewModel) { return fixtureViewModel.Children; }
            // Any other item has no child collection, which matches CanHaveChildren returning
            // false.
            return null;
        }

        public override bool GetIsSelectable(TreeListBox ownerControl, object item)
        {
            // Every item counts as selectable, but only fixture references store the selected
            // flag.
            return true;
        }

        public override bool GetIsSelected(TreeListBox ownerControl, object item)
        {
            if (item is FixtureReferenceViewModel viewModel) { return viewModel.IsSelected; }
            return false;
        }

        public override void SetIsSelected(TreeListBox ownerControl, object item, bool value)
        {
            if (item is FixtureReferenceViewModel viewModel) { viewModel.IsSelected = value; }
        }

        public override bool GetIsExpanded(TreeListBox ownerControl, object item)
        {
            // The bool is read through two levels of Value on IsExpanded.
            if (item is FixtureReferenceViewModel viewModel) { return viewModel.IsExpanded.Value.Value; }
            return false;
        }

        public override void SetIsExpanded(TreeListBox ownerControl, object item, bool value)
        {
            if (item is FixtureReferenceViewModel viewModel) { viewModel.IsExpanded.Value = value; }
        }


        /// <summary>
        /// This is not an override; it is an extra query with the same fixture-only pattern.
        /// </summary>
        public bool GetIsActive(TreeListBox ownerControl, object item)
        {
            if (item is FixtureReferenceViewModel viewModel) { return viewModel.IsActive.Value.Value; }
            return false;
        }

        public bool GetIsEditingName(TreeListBox ownerControl, object item)
        {
            if (item is FixtureReferenceViewModel viewModel) { return viewModel.IsEditingName.Value.Value; }
            return false;
        }

        public void SetIsEditingName(TreeListBox ownerControl, object item, bool value)
        {
            if (item is FixtureReferenceViewModel viewModel) { viewModel.IsEditingName.Value = value; }
        }
    }
}
