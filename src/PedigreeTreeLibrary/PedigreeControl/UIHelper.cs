/*
 * Walks up the visual tree from a child and returns the nearest ancestor of type T. It returns
 * null when the root is reached without a match, and it never tests the child itself.
 */
using System.Windows;
using System.Windows.Media;

namespace PedigreeTreeLibrary.PedigreeControl
{
    public static class UIHelper
    {
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            if (parentObject is T parent)
            {
                return parent;
            }

            return FindVisualParent<T>(parentObject);
        }
    }
}
