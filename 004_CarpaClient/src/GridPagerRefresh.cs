using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    /// <summary>
    /// Runs a paged grid's query again with the conditions a page has gathered.
    /// </summary>
    public static class GridPagerRefresh
    {
        /// <summary>
        /// Queries the grid again from its first page with the values of data. When pageKeys and
        /// serverKeys are given (comma-separated, in the same order), the value of each page key
        /// is also passed under the server parameter name at the same place.
        /// </summary>
        public static void doGridPagerRefresh(IHashObject data, string pageKeys, string serverKeys, DataGrid grid)
        {
            HashObject queryParams = new HashObject();
            data.CopyTo(queryParams);
            if (!string.IsNullOrEmpty(pageKeys) && !string.IsNullOrEmpty(serverKeys))
            {
                string[] from = pageKeys.Split(',');
                string[] to = serverKeys.Split(',');
                for (int i = 0; i < from.Length && i < to.Length; i++)
                {
                    queryParams[to[i]] = data[from[i]];
                }
            }
            grid.Pager.Refresh(queryParams);
        }
    }
}
