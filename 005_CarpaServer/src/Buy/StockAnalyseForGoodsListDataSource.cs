/*
 * Paged, delay-queried data source for the per-product purchase analysis list. It fetches through
 * StockAnalyseForGoodsListDataSourceHelper, using the page parameters captured at construction.
 */
using System;
using Carpa;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Buy
{
    [Serializable]
    [DelayQuery]
    public class StockAnalyseForGoodsListDataSource : XWDbPagerDataSource
    {
        public StockAnalyseForGoodsListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockAnalyseForGoodsListDataSourceHelper helper = new StockAnalyseForGoodsListDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        /// <summary>
        /// Registers the columns to be totalled as quantity and amount pairs: overall, purchases,
        /// purchase returns and cost.
        /// </summary>
        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            //采购
            items.Add("Bqty");
            items.Add("bTotal");
            //采退
            items.Add("Tqty");
            items.Add("tTotal");
            //成本
            items.Add("Sqty");
            items.Add("STotal");
        }
    }
}
