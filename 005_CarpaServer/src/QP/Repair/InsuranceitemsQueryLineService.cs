/*
 * Login-only detail query of insurance items; Initialize stores an
 * InsuranceitemsQueryLineDataSource in the context as databinder. The constructor copies
 * startdate, enddate, witypeid and itemstype to StartTime, EndTime, WTypeId and VirtualType, and
 * adds the user as OperatorID. DoQuery runs Qp_Web_InsuranceitemsqueryLine with the whole
 * parameter set, and five hour, amount and profit columns are totalled.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// InsuranceitemsQueryLineService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class InsuranceitemsQueryLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["databinder"] = new InsuranceitemsQueryLineDataSource(PageParams);
        }
    }
    [Serializable]
    public class InsuranceitemsQueryLineDataSource : XWDbPagerDataSource
    {
        public InsuranceitemsQueryLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            // Values are copied once at construction, so a later change to startdate in the same
            // object does not reach StartTime.
            queryParams["StartTime"] = queryParams["startdate"];
            queryParams["EndTime"] = queryParams["enddate"];
            queryParams["WTypeId"] = queryParams["witypeid"];
            queryParams["VirtualType"] = queryParams["itemstype"];
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_Web_InsuranceitemsqueryLine", queryParams);
        }

        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ManHour");
            items.Add("Total");
            items.Add("InsuranceTotal");
            items.Add("CostTotal");
            items.Add("GrossProfit");
        }
        #endregion
    }
}
