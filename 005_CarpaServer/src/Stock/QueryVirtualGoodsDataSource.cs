/*
 * Pages the available stock query by passing the stored page parameters to
 * QueryVirtualGoodsDataSourceHelper on the DbHelper the base supplies, and it names the columns to
 * total.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class QueryVirtualGoodsDataSource : XWDbPagerDataSource
    {
        public QueryVirtualGoodsDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryVirtualGoodsDataSourceHelper helper = new QueryVirtualGoodsDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Lists thirteen quantity columns for totals. The base AddSummaryItems is not called
            // here, so only these columns are added by this method.
            items.Add("Qty");
            items.Add("DraftQtyIn");
            items.Add("DraftQtyOut");
            items.Add("DraftQtyAll");
            items.Add("OrderQtybuy");
            items.Add("OrderQtysale");
            items.Add("OrderQtySendIn");
            items.Add("OrderQtySendOut");
            items.Add("OrderQtyJoinIn");
            items.Add("OrderQtyJoinOut");
            items.Add("OrderQtyAll");
            items.Add("EnableQty");
            items.Add("VirtualQty");
        }
    }
}
