using System.Windows;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A part of a form (a bill's serial number panel, its coupon panel) that the user folds
    /// away or opens by its header.
    /// </summary>
    public class ExpandablePageControl : Expander
    {
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
