/*
 * Paged insurance-items report: the data source copies the page's date, type and item filters into
 * the parameter names its stored procedure takes, runs it, and totals five columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Repair
{
    #region  Service代码

    [NeedLogin]
    public class InsuranceItemsQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["databinder"] = new InsuranceItemsQueryListDataSource(this.PageParams);
        }
    }

    [Serializable]
    public class InsuranceItemsQueryListDataSource : XWDbPagerDataSource
    {
        public InsuranceItemsQueryListDataSource(IHashObject pageParams)
            : 
            base(UserInfo.ConnectionString)
        {
            // startdate and enddate become StartTime and EndTime, witypeid becomes WTypeId, and
            // itemstype becomes VirtualType. These are the names Qp_Web_InsuranceitemsqueryList is
            // called with.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["StartTime"] = queryParams["startdate"];
            queryParams["EndTime"] = queryParams["enddate"];
            queryParams["WTypeId"] = queryParams["witypeid"];
            queryParams["VirtualType"] = queryParams["itemstype"];
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_InsuranceitemsqueryList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These columns receive totals in the pager's summary row.
            items.Add("ManHour");
            items.Add("Total");
            items.Add("InsuranceTotal");
            items.Add("CostTotal");
            items.Add("GrossProfit");
        }
    }
    #endregion
}
