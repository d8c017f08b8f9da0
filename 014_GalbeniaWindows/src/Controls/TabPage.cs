using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A page of a PageControl: its controls laid out as a column, under the tab that shows its
    /// Caption.
    /// </summary>
    public class TabPage : VPanel
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(TabPage), null);

        /// <summary>
        /// The text of the page's tab.
        /// </summary>
        public new string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }
}
