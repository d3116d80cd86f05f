// Plain stand-in for ActiproSoftware.Windows.* (not the real library): only the members that
// JobSetupUI calls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Grids
{
    /// <summary>
    /// Tells a tree list box about its items: their children, selection and expansion.
    /// </summary>
    public class TreeItemAdapter
    {
        public virtual bool CanHaveChildren(TreeListBox ownerControl, object item) => false;
        public virtual IEnumerable GetChildren(TreeListBox ownerControl, object item) => null;
        public virtual bool GetIsSelectable(TreeListBox ownerControl, object item) => true;
        public virtual bool GetIsSelected(TreeListBox ownerControl, object item) => false;
        public virtual void SetIsSelected(TreeListBox ownerControl, object item, bool value) { }
        public virtual bool GetIsExpanded(TreeListBox ownerControl, object item) => false;
        public virtual void SetIsExpanded(TreeListBox ownerControl, object item, bool value) { }
    }

    /// <summary>
    /// A list box that lists its root item, or the root item's children, through its item adapter.
    /// </summary>
    public class TreeListBox : ListBox
    {
        public static readonly DependencyProperty RootItemProperty = DependencyProperty.Register("RootItem", typeof(object), typeof(TreeListBox), new PropertyMetadata(OnRootItemChanged));

        public TreeItemAdapter ItemAdapter { get; set; }

        public bool IsRootItemVisible { get; set; } = true;

        public object RootItem
        {
            get { return GetValue(RootItemProperty); }
            set { SetValue(RootItemProperty, value); }
        }

        private static void OnRootItemChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            TreeListBox tree = (TreeListBox)sender;
            // Lists only the root item or its direct children, and expanding an item never brings
            // its children into the list, unlike Actipro's TreeListBox, which shows the items
            // below an expanded item.
            tree.ItemsSource = tree.IsRootItemVisible ? new[] { e.NewValue } : tree.ItemAdapter.GetChildren(tree, e.NewValue);
        }

        protected override DependencyObject GetContainerForItemOverride() => new TreeListBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListBoxItem;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            element.SetValue(TreeListBoxItem.IsExpandableProperty, ItemAdapter.CanHaveChildren(this, item));
            ((TreeListBoxItem)element).IsExpanded = ItemAdapter.GetIsExpanded(this, item);
        }

        public void ExpandAll() => SetIsExpanded(RootItem, true);

        public void CollapseAll() => SetIsExpanded(RootItem, false);

        /// <summary>
        /// Expands or collapses every item below parent that can have children, at every depth.
        /// </summary>
        private void SetIsExpanded(object parent, bool value)
        {
            foreach (object item in ItemAdapter.GetChildren(this, parent) ?? Array.Empty<object>())
            {
                if (ItemAdapter.CanHaveChildren(this, item))
                {
                    ItemAdapter.SetIsExpanded(this, item, value);
                    if (ItemContainerGenerator.ContainerFromItem(item) is TreeListBoxItem treeItem)
                        treeItem.IsExpanded = value;
                    SetIsExpanded(item, value);
                }
            }
        }
    }

    public class TreeListBoxItem : ListBoxItem
    {
        public static readonly DependencyProperty IsExpandableProperty = DependencyProperty.Register("IsExpandable", typeof(bool), typeof(TreeListBoxItem));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(TreeListBoxItem), new PropertyMetadata(OnIsExpandedChanged));

        public bool IsExpandable => (bool)GetValue(IsExpandableProperty);

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Hands a change of the container's expansion on to its tree's item adapter.
        /// </summary>
        private static void OnIsExpandedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (ItemsControl.ItemsControlFromItemContainer(sender) is TreeListBox tree)
            {
                object item = tree.ItemContainerGenerator.ItemFromContainer(sender);
                if (tree.ItemAdapter.GetIsExpanded(tree, item) != (bool)e.NewValue)
                    tree.ItemAdapter.SetIsExpanded(tree, item, (bool)e.NewValue);
            }
        }
    }
}

namespace ActiproSoftware.Windows.Input
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> m_Execute;

        public DelegateCommand(Action<T> execute)
        {
            m_Execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// Always true, and CanExecuteChanged never raises, unlike Actipro's DelegateCommand, which
        /// can also take a delegate that decides whether the command may execute.
        /// </summary>
        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => m_Execute((T)parameter);
    }
}

namespace ActiproSoftware.Windows.Media
{
    public static class VisualTreeHelperExtensions
    {
        /// <summary>
        /// The nearest visual ancestor of type T, or null.
        /// </summary>
        public static T GetAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            for (DependencyObject parent = element is null ? null : VisualTreeHelper.GetParent(element); parent is not null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T ancestor)
                    return ancestor;
            }
            return null;
        }
    }
}
