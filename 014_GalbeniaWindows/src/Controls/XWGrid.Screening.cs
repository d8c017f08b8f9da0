// Written after XWGrid.AddFilter (the popup menu's filters), for the screening dialog that pages open on a grid (CarpaClient.Other.ScreeningAction, 筛选).
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    public partial class XWGrid
    {
        /// <summary>
        /// Filters all rows of the page service's data by one condition on dataField, in place of
        /// the filters in force, and shows the first page: value for Like and Equals, value1..value2
        /// (either may be empty) for Range.
        /// </summary>
        public void Screen(string dataField, Galbenia.Web.Script.DataFilterType type, string value, string value1, string value2)
        {
            if (!HasPager) return;
            IHashObject item = new HashObject();
            item["dataField"] = dataField;
            item["type"] = type;
            item["value"] = value;
            item["value1"] = value1;
            item["value2"] = value2;
            Pager.FilterItems.Clear();
            Pager.FilterItems.Add(item);
            Pager.Filter();
        }
    }
}
