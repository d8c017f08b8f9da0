/*
 * Sets up the supplier supply statistics page. Initialize fills the page Context with the title, a
 * default date range from AppUtils, permission flags and two operation lists, and it builds a
 * delayed-query data source from the page parameters. When the grid queries,
 * StockAnalyseForProviderDataSource.DoQuery hands the parameters it captured at construction to
 * StockAnalyseForProviderDataSourceHelper, together with the framework's DbHelper. AddSummaryItems
 * then names the columns that the pager totals.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;
using CarpaClient.SysUtils;

namespace CarpaServer.Buy
{
    public class StockAnalyseForProviderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "供应商供货统计";
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["Enddate"] = AppUtils.GetCruDate();

            Context["StockAnalyseForProviderDataSource"] = new StockAnalyseForProviderDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.GYSGHTJ_DY;
            // Empty when UserLimit.GYSGHTJ_CBCK is granted, otherwise the mask ****. ShowRetail
            // follows the same rule, using UserLimit.SJQX_LSJ.
            Context["ReplaceText"] = UserLimit.GYSGHTJ_CBCK ? "" : "****";
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
            Context["Opid3"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(6, AppUtils.UserInfo.BranchID);
        }

    }

    /// <summary>
    /// 供应商货品统计的数据源
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class StockAnalyseForProviderDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">查询条件参数</param>
        public StockAnalyseForProviderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;            
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            StockAnalyseForProviderDataSourceHelper dataSourceHelper = new StockAnalyseForProviderDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(queryParams);
        }

        /// <summary>
        /// Each name registers one result column for the pager's summary row. The list is fixed and
        /// does not depend on the query parameters.
        /// </summary>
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
