// Stands in for the Silverlight runtime: System.Windows.Data.PagedCollectionView, the view over a
// list that a grid shows (sorted, filtered, grouped); WPF's ListCollectionView does that work.
using System.Collections;

namespace System.Windows.Data
{
    public sealed class PagedCollectionView : ListCollectionView
    {
        public PagedCollectionView(IEnumerable source)
            : base(source as IList ?? ToList(source))
        {
        }

        /// <summary>The item at index of the view.</summary>
        public object this[int index]
        {
            get { return GetItemAt(index); }
        }

        static IList ToList(IEnumerable source)
        {
            ArrayList list = new ArrayList();
            foreach (object item in source) list.Add(item);
            return list;
        }
    }
}
