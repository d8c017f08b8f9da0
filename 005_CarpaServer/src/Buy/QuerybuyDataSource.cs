/*
 * Serves the paged rows of the goods purchase statistics grid. The page parameters passed in are
 * kept as the query parameters, and each query hands them to a QuerybuyDataSourceHelper built on
 * the pager's DbHelper.
 */
using System;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Carpa;

namespace CarpaServer.Buy
{
    [Serializable]
    [DelayQuery]
    public class QuerybuyDataSource : XWDbPagerDataSource
    {
        public QuerybuyDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QuerybuyDataSourceHelper querybuyHelper = new QuerybuyDataSourceHelper(dbHelper);

            return querybuyHelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Each name added here is summed into the grid's summary row.
            items.Add("qty");
            items.Add("Total");
            items.Add("Taxtotal");
            items.Add("Tax_total");
            items.Add("RetailTotal");
            items.Add("unit2qty");
        }
    }
    
}
