using System.Windows;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A panel that lays its items out in a column, scrolling when they are taller than it.
    /// </summary>
    public class VPanel : PanelBase
    {
        ScrollViewer scroller;

        public VPanel()
            : base(new StackPanel { Orientation = Orientation.Vertical })
        {
        }

        protected override UIElement WrapHost(System.Windows.Controls.Panel host)
        {
            scroller = new ScrollViewer { VerticalScrollBarVisibility = ScrollBarVisibility.Auto, Content = host };
            return scroller;
        }

        /// <summary>
        /// Scrolls to the bottom, where the items added last are.
        /// </summary>
        public void ScrollTopBottom()
        {
            scroller.UpdateLayout();
            scroller.ScrollToBottom();
        }

        /// <summary>
        /// Swaps the places of the items at index1 and index2.
        /// </summary>
        public void SwapDisplayOrder(int index1, int index2)
        {
            if (index1 == index2) return;
            object item1 = Items[index1];
            Items[index1] = Items[index2];
            Items[index2] = item1;
        }
    }
}
