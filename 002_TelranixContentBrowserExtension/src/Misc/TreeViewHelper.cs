/*
 * Expands a TreeView along a path of category names and selects the last one. The path is split on
 * the directory separator into a stack, and each level is expanded in turn. When a level's child
 * containers are not generated yet, the walk resumes from the generator's StatusChanged event, so
 * it can finish after ExpandPathTree returns. pathStack and lastExpandedItem carry the progress
 * between these calls, and the walk stops silently where a name is missing or no container exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ContentBroswer.Core;

namespace Telranix.ContentBrowser.Extension.Misc
{
    public class TreeViewHelper
    {
        private Stack<string> pathStack;
        private TreeView tree;
        private ItemsControl lastExpandedItem;
        private string path;

        public static void ExpandPathTree(TreeView tree, string strPath)
        {
            new TreeViewHelper(tree, strPath).Do();
        }

        private TreeViewHelper(TreeView tree, string strPath)
        {
            this.tree = tree;
            this.path = strPath;
            this.lastExpandedItem = tree;
        }

        private void Do()
        {
            BuildPathStack();
            DoNextLevel();
        }

        private void DoNextLevel()
        {
            // Pops the next name; the last one is selected rather than expanded. Example:
            // "Layouts\Cards\Birthday" expands Layouts and Cards, then selects Birthday.
            if (pathStack.Count == 0)
                return;

            string name = pathStack.Pop();
            if (pathStack.Count == 0)
            {
                SelectChildItem(lastExpandedItem, name);
                return;
            }
            else
            {
                ExpandChildItem(lastExpandedItem, name);

            }
        }

        private void BuildPathStack()
        {
            pathStack = new Stack<string>();

            // Pushing from the last segment down leaves the first segment on top. An empty
            // segment, such as one from a trailing separator, matches nothing and ends the walk.
            string[] paths = path.Split(System.IO.Path.DirectorySeparatorChar);
            for (int i = paths.Length - 1; i >= 0; i--)
            {
                pathStack.Push(paths[i]);
            }
        }

        private CategoryItem FindCategoryChild(ItemsControl parent, string name)
        {
            if (parent == null || string.IsNullOrEmpty(name))
                return null;

            CategoryItem target = null;
            // Items are cast to CategoryItem, so the tree must be bound to those; names are
            // compared exactly, case included, and the first match wins.
            foreach (CategoryItem item in parent.Items)
            {
                if (item.Name == name)
                {
                    target = item;
                    break;
                }
            }
            return target;
        }

        private void ExpandChildItem(ItemsControl parent, string name)
        {
            CategoryItem target = FindCategoryChild(parent, name);
            if (target != null)
            {
                TreeViewItem tvi = (TreeViewItem)parent.ItemContainerGenerator.ContainerFromItem(target);
                if (tvi != null)
                {
                    // Unless an earlier expand already produced them, the children's containers do
                    // not exist until the expand does, so the next level waits on this event.
                    bool generated = tvi.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated;
                    if (!generated)
                        tvi.ItemContainerGenerator.StatusChanged += new System.EventHandler(OnGeneratorStatusChanged);
                    tvi.IsExpanded = true;
                    lastExpandedItem = tvi;
                    if (generated)
                        DoNextLevel();
                }
            }
        }

        private void SelectChildItem(ItemsControl itemParent, string name)
        {
            CategoryItem target = FindCategoryChild(itemParent, name);
            if (target != null)
            {
                TreeViewItem tvi = (TreeViewItem)itemParent.ItemContainerGenerator.ContainerFromItem(target);
                if (tvi != null)
                {
                    tvi.IsSelected = true;
                    tvi.BringIntoView();
                }
            }
        }

        private void OnGeneratorStatusChanged(object sender, System.EventArgs e)
        {
            ItemContainerGenerator generator = sender as ItemContainerGenerator;
            if (generator != null && GeneratorStatus.ContainersGenerated == generator.Status)
            {
                // Unsubscribing with a new delegate works because delegates for the same method
                // and target compare equal; this keeps the handler from running again on later
                // status changes.
                generator.StatusChanged -= new System.EventHandler(OnGeneratorStatusChanged);
                DoNextLevel();
            }
        }
    }
}
