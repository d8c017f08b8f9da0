using System.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>A list of the items of DataSource, each shown by the list's item template.</summary>
    public class ListView : System.Windows.Controls.ListView
    {
        /// <summary>The items shown (a list the page service returned).</summary>
        public object DataSource
        {
            get { return ItemsSource; }
            set { ItemsSource = (IEnumerable)value; }
        }
    }
}
