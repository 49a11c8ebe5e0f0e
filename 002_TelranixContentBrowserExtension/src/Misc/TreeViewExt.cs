/*
 * Gives a TreeView accordion behavior: expanding any item collapses every other branch, so only
 * the chain from the root to that item stays open. The handler is registered on the tree for the
 * routed Expanded event with handledEventsToo set. It walks upward one level at a time, collapsing
 * each sibling subtree while skipping the ancestor that lies on the path.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telranix.ContentBrowser.Extension.Misc
{
    public static class TreeViewExt
    {
        /// <summary>
        /// Make sure only one item which root by current tree expanded
        /// </summary>
        /// <param name="tree"></param>
        public static void MakeSureOnlyOneExpanded(this TreeView tree)
        {
            tree.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(TVI_Expanded), true);
        }

        private static void TVI_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem curTvi = e.OriginalSource as TreeViewItem;
            ItemsControl parent = GetParent(curTvi);
            ItemsControl lastTvi = curTvi;

            while (parent != null)
            {
                foreach (var itemInner in parent.Items)
                {
                    // ContainerFromItem gives null for items that have no generated container, and
                    // those are skipped.
                    ItemsControl childItem = parent.ItemContainerGenerator.ContainerFromItem(itemInner) as ItemsControl;
                    if (childItem != null && childItem != lastTvi)
                    {
                        CollapseTVIRecursivly(childItem as TreeViewItem);
                    }
                }
                lastTvi = parent;
                parent = GetParent(lastTvi);
            }
            // The expanded item's own descendants are collapsed as well, so it opens only one
            // level deep.
            foreach (var item in curTvi.Items)
            {
                var childItem = curTvi.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (childItem != null)
                {
                    CollapseTVIRecursivly(childItem);

                }
            }

        }

        public static ItemsControl GetParent(ItemsControl tvi)
        {
            return ItemsControl.ItemsControlFromItemContainer(tvi);
        }

        private static void CollapseTVIRecursivly(TreeViewItem tvi)
        {
            if (tvi != null)
            {
                foreach (var item in tvi.Items)
                {
                    TreeViewItem childItem = tvi.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                    if (childItem != null)
                    {
                        CollapseTVIRecursivly(childItem);
                    }
                }
                // Children are collapsed before the item itself; ClearValue removes the local
                // IsExpanded value, so the property falls back to its default.
                tvi.ClearValue(TreeViewItem.IsExpandedProperty);
            }
        }

    }
}
