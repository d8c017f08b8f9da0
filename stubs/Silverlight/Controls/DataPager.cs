// Stands in for the Silverlight runtime's DataPager (System.Windows.Controls.Data), which WPF lacks:
// the pager under a grid, over the paged view that the page sets as its Source; the page reads
// Source back. Here it is a WPF control that keeps its source. Silverlight declares it in
// System.Windows.Controls; here it is named after its assembly, System.Windows.Controls.Data, so
// that the client files importing both System.Windows.Controls and Galbenia.Windows.Controls keep
// the framework's DataPager.
using System.Collections;

namespace System.Windows.Controls.Data
{
    public class DataPager : Control
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(IEnumerable), typeof(DataPager), new PropertyMetadata(null));

        /// <summary>The paged view (a PagedCollectionView) whose pages this pager moves through.</summary>
        public IEnumerable Source
        {
            get { return (IEnumerable)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
    }
}
