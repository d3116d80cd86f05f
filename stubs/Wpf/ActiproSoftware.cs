// Plain stand-in for ActiproSoftware.Windows.* (not the real library): only the members that
// 001_JobSetupUI calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Grids
{
    public class TreeListBox : ListBox
    {
        protected override DependencyObject GetContainerForItemOverride() => new TreeListBoxItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListBoxItem;

        public void ExpandAll() => SetIsExpanded(true);

        public void CollapseAll() => SetIsExpanded(false);

        private void SetIsExpanded(bool value)
        {
            foreach (object item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is TreeListBoxItem treeItem)
                    treeItem.IsExpanded = value;
            }
        }
    }

    public class TreeListBoxItem : ListBoxItem
    {
        public static readonly DependencyProperty IsExpandableProperty = DependencyProperty.Register("IsExpandable", typeof(bool), typeof(TreeListBoxItem));
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(TreeListBoxItem));

        public bool IsExpandable => (bool)GetValue(IsExpandableProperty);

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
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
