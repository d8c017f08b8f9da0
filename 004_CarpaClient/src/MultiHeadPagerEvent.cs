using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// The second pager of the reports whose columns come in pages (one column a customer,
    /// employee, ...): it pages through the column pages, while the grid's own pager pages
    /// through the rows.
    /// </summary>
    public class MultiHeadPagerEvent
    {
        /// <summary>
        /// Sizes the column pager by the number of column pages that the grid's summary row
        /// reports ("_columnpagecount").
        /// </summary>
        public void doSummaryLoaded(DataGrid grid, DataPager columnPager)
        {
            columnPager.Init(grid.GetSummaryValue<int>("_columnpagecount"));
        }

        /// <summary>
        /// Queries the grid again for the column page that the column pager shows, passing its
        /// number (from 1) under pageKey.
        /// </summary>
        public void doPagerIndexChanged(DataPager columnPager, string pageKey, DataGrid grid)
        {
            IHashObject queryParams = grid.Pager.QueryParams ?? new HashObject();
            queryParams[pageKey] = columnPager.PageIndex + 1;
            grid.Pager.RefreshPage(queryParams);
        }
    }
}
