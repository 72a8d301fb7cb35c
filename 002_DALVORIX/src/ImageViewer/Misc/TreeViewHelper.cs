/*
 * Walks a WPF TreeView of CategoryItem objects one level at a time toward a target folder path. At
 * each level it forces layout so item containers exist, takes the first category whose Path equals
 * the target or is a folder above it, expands that item and descends; it selects the item on an
 * exact match and stops silently when no category matches.
 */
using System;
using System.IO;
using System.Windows.Controls;

namespace DALVORIX.ImageViewer.Misc
{
    public static class TreeViewHelper
    {
        /// <summary>
        /// Expands each category whose Path leads to path, and selects the one at path.
        /// </summary>
        public static void ExpandPathTree(TreeView tree, string path)
        {
            // Trailing separators are trimmed on both sides, so C:\Pics\ and C:\Pics compare
            // equal.
            path = path.TrimEnd('\\', '/');
            ItemsControl parent = tree;
            while (parent != null)
            {
                parent.UpdateLayout();
                TreeViewItem next = null;
                CategoryItem found = null;
                foreach (object item in parent.Items)
                {
                    CategoryItem category = item as CategoryItem;
                    if (category == null || string.IsNullOrEmpty(category.Path))
                    {
                        continue;
                    }
                    string categoryPath = category.Path.TrimEnd('\\', '/');
                    // Appending the separator keeps C:\Pic from matching C:\Pictures\a.png; both
                    // tests ignore case.
                    if (string.Equals(path, categoryPath, StringComparison.OrdinalIgnoreCase)
                        || path.StartsWith(categoryPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        next = parent.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                        found = category;
                        break;
                    }
                }
                if (next == null)
                {
                    return;
                }
                next.IsExpanded = true;
                if (string.Equals(path, found.Path.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                {
                    next.IsSelected = true;
                    return;
                }
                parent = next;
            }
        }
    }
}
