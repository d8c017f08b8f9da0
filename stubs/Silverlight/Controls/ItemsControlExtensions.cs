// Stands in for the Silverlight Toolkit (System.Windows.Controls.Toolkit): its extension of
// ItemsControl that finds the control's scroll host, which WPF lacks.
using System.Windows.Media;

namespace System.Windows.Controls
{
    public static class ItemsControlExtensions
    {
        /// <summary>
        /// The ScrollViewer that scrolls the control's items (the first one in its template), or
        /// null before the template is applied.
        /// </summary>
        public static ScrollViewer GetScrollHost(this ItemsControl control)
        {
            return FindScrollViewer(control);
        }

        static ScrollViewer FindScrollViewer(DependencyObject element)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                ScrollViewer found = child as ScrollViewer ?? FindScrollViewer(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}
