/*
 * Paged data source for the supplier supply statistics list. It stores the page parameters and
 * delegates each query to StockAnalyseForProviderListDataSourceHelper with the DbHelper it is
 * given. It also requests summary totals for qty, Total, Taxtotal, Tax_total and RetailTotal.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 供应商供货分析 - 供应商供货统计的datasource
    /// </summary>
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class StockAnalyseForProviderListDataSource : XWDbPagerDataSource
    {
        public StockAnalyseForProviderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The helper writes its btypeid and PriceMode defaults into this same parameter
            // object.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockAnalyseForProviderListDataSourceHelper helper = new StockAnalyseForProviderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        // 附加总计
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("Taxtotal");
            items.Add("Tax_total");
            items.Add("RetailTotal");
        }
    }

}
