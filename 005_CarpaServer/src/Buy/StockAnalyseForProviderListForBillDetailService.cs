/*
 * Sets up the supplier delivery detail page: Initialize fills Context with the title, the page
 * parameters, a delay-queried data source, the print right and the masking text for cost values.
 * The data source stores the page parameters as its query values and passes each query, with its
 * DbHelper, to StockAnalyseForProviderListForBillDetailDataSourceHelper. It totals the Qty and
 * Total columns.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using CarpaServer.DbPage;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
using System.Data;

namespace CarpaServer.Buy
{
    public class StockAnalyseForProviderListForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "供应商供货明细单据"; //抬头
            Context["info"] = this.PageParams;
            Context["StockAnalyseForProviderListForBillDetailDataSource"] = new StockAnalyseForProviderListForBillDetailDataSource(PageParams);//数据集
            Context["EnablePrint"] = UserLimit.GYSGHTJ_DY;//打印权限
            // Users without the cost-view right get "****" as ReplaceText, and other users an
            // empty string.
            Context["ReplaceText"] = UserLimit.GYSGHTJ_CBCK ? "" : "****";
        }
    }

    [Serializable]
    [DelayQuery]
    public class StockAnalyseForProviderListForBillDetailDataSource : XWDbPagerDataSource
    {
        public StockAnalyseForProviderListForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockAnalyseForProviderListForBillDetailDataSourceHelper helper = new StockAnalyseForProviderListForBillDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Qty");
            items.Add("Total");
        }
    }
}
