/*
 * Lets a MenuItem in a TreeListBox's context menu expand or collapse the whole tree, switched on
 * through two bool attached properties. Turning a property on subscribes a Click handler, and
 * turning it off removes it. On click, ExpandAll goes from the MenuItem to its parent ContextMenu,
 * then to that menu's PlacementTarget, and then to the TreeListBox. That TreeListBox is the target
 * itself or, failing that, its nearest TreeListBox ancestor. The same ExpandAll path serves both
 * properties, and a flag picks between expanding and collapsing.
 */
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace JobSetup.UI.Behaviors;

public static class TreeListBoxBehavior
{
  public static readonly DependencyProperty ExpandAllOnClickProperty = DependencyProperty.RegisterAttached("ExpandAllOnClick", typeof(bool), typeof(TreeListBoxBehavior), new FrameworkPropertyMetadata(false, OnExpandAllOnClickPropertyChanged));
  public static readonly DependencyProperty CollapseAllOnClickProperty = DependencyProperty.RegisterAttached("CollapseAllOnClick", typeof(bool), typeof(TreeListBoxBehavior), new FrameworkPropertyMetadata(false, OnCollapseAllOnClickPropertyChanged));
  public static bool GetExpandAllOnClick(MenuItem element) => (bool)element.GetValue(ExpandAllOnClickProperty);
  public static void SetExpandAllOnClick(MenuItem element, bool value) => element.SetValue(ExpandAllOnClickProperty, value);
  public static bool GetCollapseAllOnClick(MenuItem element) => (bool)element.GetValue(CollapseAllOnClickProperty);
  public static void SetCollapseAllOnClick(MenuItem element, bool value) => element.SetValue(CollapseAllOnClickProperty, value);

  private static void OnExpandAllOnClickPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
  {
    MenuItem menuItem = sender as MenuItem;
    if (menuItem != null)
    {
      bool valueOld = (bool)e.OldValue;
      bool valueNew = (bool)e.NewValue;
      // The callback runs only when the value really changes, so each false-to-true step adds the
      // handler once and each true-to-false step removes it once.
      if (!valueOld && valueNew)
      {
        menuItem.Click += OnExpandAllOnClickEvent;
      }
      else if (valueOld && !valueNew)
      {
        menuItem.Click -= OnExpandAllOnClickEvent;
      }
    }
  }
  private static void OnCollapseAllOnClickPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
  {
    MenuItem menuItem = sender as MenuItem;
    if (menuItem != null)
    {
      bool valueOld = (bool)e.OldValue;
      bool valueNew = (bool)e.NewValue;
      if (!valueOld && valueNew)
      {
        menuItem.Click += OnCollapseAllOnClickEvent;
      }
      else if (valueOld && !valueNew)
      {
        menuItem.Click -= OnCollapseAllOnClickEvent;
      }
    }
  }

  private static void OnExpandAllOnClickEvent(object sender, RoutedEventArgs e)
  {
    ExpandAll(sender, true);
  }
  private static void OnCollapseAllOnClickEvent(object sender, RoutedEventArgs e)
  {
    ExpandAll(sender, false);
  }
  /// <summary>
  /// If no TreeListBox is found, the click does nothing.
  /// </summary>
  private static void ExpandAll(object sender, bool expand)
  {
    MenuItem menuItem = sender as MenuItem;
    // Only a MenuItem that sits directly in a ContextMenu resolves here. An item inside a submenu
    // has a MenuItem parent, so contextMenu becomes null.
    ContextMenu? contextMenu = menuItem?.Parent as ContextMenu;
    DependencyObject contextMenuTarget = contextMenu?.PlacementTarget!;
    TreeListBox? treeListBox = contextMenuTarget as TreeListBox;
    if (treeListBox is null)
    {
      // Covers a menu that was placed on an element inside the tree, such as a row, by searching
      // that element's ancestors.
      treeListBox = contextMenuTarget.GetAncestor<TreeListBox>();
      if (treeListBox is null)
        return;
    }
    if (expand)
      treeListBox.ExpandAll();
    else
      treeListBox.CollapseAll();
  }
}
