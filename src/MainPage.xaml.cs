/*
 * Connects a Telerik tree view to a context menu that adds, removes and edits tree nodes. One
 * handler registered on the tree catches menu item clicks and picks the action from the item's
 * header text. Opening the menu first selects the node under the pointer, so each action works on
 * the tree's selection rather than on the click target. New nodes are named "New Department" and
 * put into edit mode once their container is prepared.
 */
namespace TreeViewContextMenuBinding
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows;
    using Telerik.Windows.Controls;

    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            this.InitializeComponent();
            // The click event is routed, so this single handler on the tree receives clicks from
            // every menu item.
            this.treeViewDepartments.AddHandler(RadMenuItem.ClickEvent, new RoutedEventHandler(OnMenuItemClicked));
        }

        private void ContextMenuOpened(object sender, RoutedEventArgs e)
        {
            RadTreeViewItem clickedItem = (sender as RadContextMenu).GetClickedElement<RadTreeViewItem>();

            // Right-clicking outside any node closes the menu, so no action runs without a target.
            if (clickedItem == null)
            {
                (sender as RadContextMenu).IsOpen = false;
                return;
            }

            // Clicking an already selected node keeps a multi-selection intact; otherwise the
            // selection becomes the clicked node alone.
            if (!clickedItem.IsSelected)
            {
                this.treeViewDepartments.SelectedItems.Clear();
                this.treeViewDepartments.SelectedItems.Add(clickedItem.Item);
            }
        }

        private void OnMenuItemClicked(object sender, RoutedEventArgs args)
        {
            RadMenuItem radMenuItem = args.OriginalSource as RadMenuItem;

            if (radMenuItem == null)
            {
                return;
            }

            // Matching is on header text, so these strings must equal the menu headers; any other
            // header does nothing.
            switch (radMenuItem.Header.ToString())
            {
                case "Add New Item":
                    this.AddItem();
                    break;
                case "Remove Item":
                    this.RemoveItem();
                    break;
                case "Edit Item":
                   this.EditItem();
                   break;
            }
        }

        private void AddItem()
        {
            RadTreeViewItem treeViewItem = this.treeViewDepartments.SelectedContainer;

            // An organization keeps its children in Departments, a department in SubDepartments.
            if (treeViewItem.Item is Organization)
            {
                (treeViewItem.Item as Organization).Departments.Add(new Department("New Department"));
            }
            else
            {
                (treeViewItem.Item as Department).SubDepartments.Add(new Department("New Department"));
            }

            // Expanding the parent makes the newly added child visible.
            treeViewItem.IsExpanded = true;
        }

        private void treeViewDepartments_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
            var dataItem = e.PreparedItem.Item;

            if ((dataItem is Organization && (dataItem as Organization).Name == "New Department") ||
                (dataItem is Department && (dataItem as Department).Name == "New Department"))
            {
                // Deferred until the prepared container is ready to enter edit mode.
                this.Dispatcher.BeginInvoke(() =>
                {
                    e.PreparedItem.IsInEditMode = true;
                });
            }
        }

        private void RemoveItem()
        {
            // The loop relies on each removal also shrinking SelectedItems, since it always takes
            // index 0.
            while (this.treeViewDepartments.SelectedItems.Count > 0)
            {
                RadTreeViewItem treeViewItemToRemove = this.treeViewDepartments.ContainerFromItemRecursive(this.treeViewDepartments.SelectedItems[0]);
                if (treeViewItemToRemove == null)
                {
                    return;
                }

                // A node without a parent container is top level and belongs to the tree's own
                // ItemsSource.
                if (treeViewItemToRemove.ParentItem != null)
                {
                    (treeViewItemToRemove.ParentItem.ItemsSource as IList).Remove(treeViewItemToRemove.Item);
                }
                // first level
                else
                {
                    (this.treeViewDepartments.ItemsSource as IList).Remove(treeViewItemToRemove.Item);
                }
            }
        }

        private void EditItem()
        {
            RadTreeViewItem treeViewItem = this.treeViewDepartments.SelectedContainer;
            treeViewItem.IsInEditMode = true;
        }
    }
}
