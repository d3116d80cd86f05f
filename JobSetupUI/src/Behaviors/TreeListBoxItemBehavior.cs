/*
 * Adds an Expand/Collapse toggle to the context menu of a TreeListBoxItem that has
 * InjectExpansionContextMenu set. The ContextMenuOpening handler walks up from the clicked element
 * and finds the nearest element that owns a ContextMenu. If no element owns one, it builds a
 * temporary ContextMenu around a Menu and opens it. It inserts the toggle, and a separator when
 * needed, at the top, and tags each added object with the private IsInjectedContextMenu flag. A
 * listener on ContextMenu.IsOpen then undoes the changes when the menu closes, either by detaching
 * a built menu or by removing only the tagged entries. The static lastOpenedMenu closes a
 * previously built menu before the next one opens.
 */
using ActiproSoftware.Windows.Controls.Grids;
using ActiproSoftware.Windows.Input;
using ActiproSoftware.Windows.Media;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace JobSetup.UI.Behaviors;

public static class TreeListBoxItemBehavior
{
  public static readonly DependencyProperty InjectExpansionContextMenuProperty = DependencyProperty.RegisterAttached("InjectExpansionContextMenu", typeof(bool), typeof(TreeListBoxItemBehavior), new PropertyMetadata(OnInjectExpansionContextMenuChanged));
  public static void SetInjectExpansionContextMenu(TreeListBoxItem treeItem, bool value) => treeItem.SetValue(InjectExpansionContextMenuProperty, value);
  public static bool GetInjectExpansionContextMenu(TreeListBoxItem treeItem) => (bool)treeItem.GetValue(InjectExpansionContextMenuProperty);

  /// <summary>
  /// Marks the menus, items and separators added here, so that cleanup can tell them apart from
  /// entries the application supplied.
  /// </summary>
  private static readonly DependencyProperty IsInjectedContextMenuProperty = DependencyProperty.RegisterAttached("IsInjectedContextMenu", typeof(bool), typeof(TreeListBoxItemBehavior));
  private static void SetIsInjectedContextMenu(FrameworkElement element, bool value) => element.SetValue(IsInjectedContextMenuProperty, value);
  private static bool GetIsInjectedContextMenu(FrameworkElement element) => (bool)element.GetValue(IsInjectedContextMenuProperty);

  /// <summary>
  /// One command is shared by all items, and the item to toggle arrives as the CommandParameter.
  /// </summary>
  private static readonly DelegateCommand<TreeListBoxItem> ToggleExpansionCommand = new DelegateCommand<TreeListBoxItem>(OnToggleExpansionExecute);

  /// <summary>
  /// ContextMenu.IsOpen is watched through a property descriptor, which notifies Menu_IsOpenChanged
  /// whenever the value changes on a given menu.
  /// </summary>
  private static readonly DependencyPropertyDescriptor IsOpenDescriptor = DependencyPropertyDescriptor.FromProperty(ContextMenu.IsOpenProperty, typeof(ContextMenu));

  private static void OnInjectExpansionContextMenuChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
  {
    // Attach/detach ContextMenuOpening handler
    TreeListBoxItem treeItem = (TreeListBoxItem)sender;
    if ((bool)e.NewValue)
      treeItem.ContextMenuOpening += TreeItem_ContextMenuOpening;
    else
      treeItem.ContextMenuOpening -= TreeItem_ContextMenuOpening;
  }
  /// <summary>
  /// Shared by all items. It is set only for menus built by this class.
  /// </summary>
  private static ContextMenu? lastOpenedMenu = default;
  private static void TreeItem_ContextMenuOpening(object sender, ContextMenuEventArgs e)
  {
    // Ensure multiple menus aren't opened (suppress subsequent would-be menus):
    if (lastOpenedMenu is not null)
    {
      lastOpenedMenu.IsOpen = false;
      lastOpenedMenu = default;
    }

    TreeListBoxItem treeItem = (TreeListBoxItem)sender;
    bool treeItemFoundInAncestors = default;
    FrameworkElement? menuTargetElement = default;
    FrameworkElement? sourceElement = e.OriginalSource as FrameworkElement;
    // Walks up the visual tree from the element that was clicked. Meeting a different
    // TreeListBoxItem first means a nested item owns the click, so this handler leaves. The first
    // ancestor that has a ContextMenu becomes the target. The walk stops once both the target and
    // treeItem are found.
    while (sourceElement is not null)
    {
      if (!treeItemFoundInAncestors)
      {
        TreeListBoxItem? item = sourceElement as TreeListBoxItem;
        if (item is not null)
        {
          if (item == treeItem)
            treeItemFoundInAncestors = true;
          else
            return; // Result should only apply if sourceElement was found in the TreeListBoxItem's (still attaching treeItem) visual ancestors
        }
      }
      if (menuTargetElement is null && sourceElement.ContextMenu is not null)
        menuTargetElement = sourceElement;
      if ((menuTargetElement is not null) && treeItemFoundInAncestors)
        break;
      // A parent that is not a FrameworkElement ends the walk.
      sourceElement = VisualTreeHelper.GetParent(sourceElement) as FrameworkElement;
    }

    // The walk ran out without reaching treeItem. With no menu found, opening is suppressed,
    // otherwise the found menu opens unchanged.
    if ((sourceElement is null) && !treeItemFoundInAncestors)
    {
      if (menuTargetElement is null)
      {
        e.Handled = true;
      }
      return; // Result should only apply if sourceElement was found in the TreeListBoxItem's (still attaching treeItem) visual ancestors
    }

    // Nothing between the source and the item has a menu, so a new one is attached to the item
    // itself.
    if (menuTargetElement is null)
      menuTargetElement = treeItem;

    ItemCollection? itemCollection = default;
    ContextMenu? contextMenu = menuTargetElement.ContextMenu;
    if (contextMenu is null)
    {
      // Handled stops the default opening, because the new menu is opened here by setting IsOpen.
      e.Handled = true;
      contextMenu = new ContextMenu();
      Menu menu = new Menu(); // A menu must be specified (somewhere (even if it's the automatic Popup), but there is no need to style it)
      contextMenu.Items.Add(menu);
      contextMenu.PlacementTarget = menuTargetElement;
      menuTargetElement.ContextMenu = contextMenu;
      contextMenu.IsOpen = true;
      itemCollection = menu.Items; // Use menu items, not directly contextMenu
      SetIsInjectedContextMenu(contextMenu, true);
      lastOpenedMenu = contextMenu;
    }
    else
    {
      itemCollection = contextMenu.Items;
    }

    if (itemCollection is null)
      return;

    // Example: an expandable item with an existing three-entry menu gets the toggle at 0, so
    // insertIndex becomes 1. Count is then 4, which is more than 1, and entry 1 is not a
    // Separator, so a separator goes in at 1. A newly built menu starts empty and gets only the
    // toggle.
    int insertIndex = default;
    if (treeItem.IsExpandable)
    {
      // The header reflects the expansion state at the moment the menu opens, so it names the
      // action the click will perform.
      MenuItem expandToggleMenuItem = new MenuItem()
      {
        Command = ToggleExpansionCommand,
        CommandParameter = treeItem,
        Header = treeItem.IsExpanded ? TreeListBoxItemBehaviorStrings.TreeListBoxItemContextMenuCollapse_Text : TreeListBoxItemBehaviorStrings.TreeListBoxItemContextMenuExpand_Text,
      };
      SetIsInjectedContextMenu(expandToggleMenuItem, true);
      itemCollection.Insert(insertIndex, expandToggleMenuItem);
      insertIndex++;
    }

    //Add separator
    // A separator is added only when existing entries follow the toggle and the next one is not
    // already a separator. With no toggle nothing is added.
    if (insertIndex > 0 && itemCollection.Count > insertIndex)
    {
      FrameworkElement? separator = default;
      if (!(itemCollection[insertIndex] is Separator))
        separator = new Separator();

      if (separator is not null)
      {
        SetIsInjectedContextMenu(separator, true);
        itemCollection.Insert(insertIndex, separator);
      }
    }

    // Each opening adds a listener, and Menu_IsOpenChanged removes it when the menu closes.
    IsOpenDescriptor.AddValueChanged(contextMenu, Menu_IsOpenChanged);
  }
  private static void Menu_IsOpenChanged(object? sender, EventArgs e)
  {
    ContextMenu menu = (ContextMenu)sender!;

    if (!menu.IsOpen)
    {
      // Removing a built menu from its target means the next opening builds a fresh one.
      if (GetIsInjectedContextMenu(menu))
      {
        ((FrameworkElement)menu.PlacementTarget!).ContextMenu = default; // Remove menu if injected
      }
      else
      {
        // Otherwise do the next best thing: Remove the inserted elements and try to leave the visible context menu intact:
        foreach (ItemCollection itemCollection in new ItemCollection[] { menu.Items })
        {
          // Runs backwards so that RemoveAt does not shift entries that have not been checked yet.
          for (int childIndex = itemCollection.Count - 1; childIndex > -1; --childIndex)
          {
            FrameworkElement? child = itemCollection[childIndex] as FrameworkElement;
            if ((child != null) && GetIsInjectedContextMenu(child))
            {
              itemCollection.RemoveAt(childIndex);
            }
          }
        }
      }
      IsOpenDescriptor.RemoveValueChanged(menu, Menu_IsOpenChanged);
    }
  }

  private static void OnToggleExpansionExecute(TreeListBoxItem treeItem)
  {
    treeItem.IsExpanded = !treeItem.IsExpanded;
  }
}
