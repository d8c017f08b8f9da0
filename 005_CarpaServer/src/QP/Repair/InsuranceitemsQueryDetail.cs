/*
 * Serves the detail grid of an insurance items query. The data source renames the page's date,
 * work-type and item-type parameters to the keys the detail query uses, and adds the operator id.
 * It then passes the whole parameter set to Qp_Web_InsuranceitemsqueryDetail and asks the grid to
 * total five money and hour columns.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;

using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class InsuranceitemsQueryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["databinder"] = new InsuranceitemsQueryDetailDataSource(this.PageParams);
        }
    }

    #region 数据源类 InsuranceitemsQueryDetailDataSource
    [Serializable]
    public class InsuranceitemsQueryDetailDataSource : XWDbPagerDataSource
    {
        public InsuranceitemsQueryDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The originals (startdate, enddate, witypeid, itemstype) stay in the set beside their
            // renamed copies. Reading them by indexer requires the page to supply all four.
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["StartTime"] = queryParams["startdate"];
            queryParams["EndTime"] = queryParams["enddate"];
            queryParams["WTypeId"] = queryParams["witypeid"];
            queryParams["VirtualType"] = queryParams["itemstype"];
            
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_InsuranceitemsqueryDetail", queryParams);
    
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names must match result columns for the grid summary row to total them.
            items.Add("ManHour");
            items.Add("Total");
            items.Add("InsuranceTotal");
            items.Add("CostTotal");
            items.Add("GrossProfit");
        }
    }
    #endregion
}
