/*
 * Login-only analysis of repair employees; Initialize publishes a
 * RepairEmployeeAnsiListDataSource. That source adds the user as OperatorId and passes all page
 * parameters to Qp_QueryRepairEmployeeAnsiList. The summary row totals standard and checked hours,
 * receivable amounts, costs and gross profit, first for labour items and then, under the P prefix,
 * for parts.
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
    /// RepairEmployeeAnsiListService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class RepairEmployeeAnsiListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["RepairEmployeeAnsiListDataSource"] = new RepairEmployeeAnsiListDataSource(PageParams);
        }
    }
    [Serializable]
    public class RepairEmployeeAnsiListDataSource : XWDbPagerDataSource
    {
        public RepairEmployeeAnsiListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Overwrites any OperatorId sent by the page, so the procedure receives the logged-in
            // user's id.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRepairEmployeeAnsiList", queryParams);
        }

        #region XWPagerDataSource Members

        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("StandardManHour");
            items.Add("CheckHour");
            items.Add("DiscountTotal");//应收工时项目金额
            items.Add("CostTotal");//成本
            items.Add("ML");//工时项目毛利
            items.Add("PDiscountTotal");//应收备件金额;
            items.Add("PCostTotal");//成本
            items.Add("PML");//备件项目毛利
        }
        #endregion
    }
}
