/*
 * Paged data source for the sales-status query. On each query it hands the parameters to
 * UQuerySaleStatusDataSourceHelper, and it registers eight amount columns for totals.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Common;
using CarpaServer;
using System.Data;


namespace CarpaServer.SaleSystem
{
    [Serializable]
    [DelayQuery]
    public class UQuerySaleStatusDataSource : XWDbPagerDataSource
    {
        public UQuerySaleStatusDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as pageParams, so the blanking below also
            // changes the caller's page parameters.
            this.queryParams = pageParams;
            // Ids and dates are set to empty strings at construction, so these filters start out
            // blank whatever the page passed in.
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQuerySaleStatusDataSourceHelper helper = new UQuerySaleStatusDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        /// <summary>
        /// 添加汇总列
        /// </summary>
        /// <param name="items">项目集合</param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names must match columns that FZQuerySale returns. The helper also reads qty
            // and tax_total to compute shares.
            items.Add("qty");
            items.Add("AidQty");
            items.Add("Total");
            items.Add("DeductTotal");
            items.Add("tax_total");
            items.Add("TaxTotal");
            items.Add("RetailTotal");
            items.Add("bargainTotal");
        }
    }
}
