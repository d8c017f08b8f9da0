/*
 * Paged query service for buy-request plan rows. Initialize points the pager at a stored procedure
 * and its summary columns and sets OperatorId to the current user. Two web methods push state or
 * distribution changes through their own stored procedures, each on a fresh DbHelper that is
 * disposed after the call.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Buy
{
    [NeedLogin]
    public class BuyRequestPlanSolveService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "BuyRequestPlanSolveDataSource";
            ProcedureName = "Web_QueryBuyRequestPlanSolve";

            // Columns to total are given as one comma-separated string.
            SummaryFields = "qty, saletotal,nqty,mqty";

            QueryParams["OperatorId"] = UserInfo.UserID;
        }

        [WebMethod]
        public void UpDateState(string idlist, int state, string feedback)
        {//单据状态 修改状态。
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // idlist is passed as a single string, so a list of several ids must already be in
                // the form the procedure parses.
                dbhelper.AddParameter("@idlist", idlist);
                dbhelper.AddParameter("@billstate", state);
                dbhelper.AddParameter("@feedback", feedback);
                dbhelper.ExecuteNonQueryProcedure("Gp_UpDateBuyRequestBillState");
            }
        }

        [WebMethod]
        public void UpdateDistributeState(IHashObject data)
        {//单据状态 修改分配状态。
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // data is indexed directly, so a null data argument throws before any parameter is
                // added.
                dbhelper.AddParameter("@fullname", data["fullname"]);
                dbhelper.AddParameter("@etypeid", data["etypeid"]);
                dbhelper.ExecuteNonQueryProcedure("Gp_DistributeBuyRequestBill");
            }
        }
    }
}
