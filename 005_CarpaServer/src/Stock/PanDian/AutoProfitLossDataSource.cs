/*
 * Pager data source that loads rows from FZLoadPdBill for a date range and warehouse. It first
 * resolves the branch that owns the warehouse through VchServiceUtils_BaseInfo.GetBranchFromKtype
 * on the same DbHelper, and that branch supplies the branch id and mode parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.XiWa.Script;
using CarpaServer.vch;

namespace CarpaServer.Stock.PanDian
{
    [Serializable]
    [DelayQuery]
    public class AutoProfitLossDataSource : XWDbPagerDataSource
    {
        public AutoProfitLossDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject branchInfo = VchServiceUtils_BaseInfo.GetBranchFromKtype(dbHelper, queryParams);

            dbHelper.AddParameter("@szBegDate", AppUtils.DateToStr(queryParams.GetValue<DateTime>("begindate")));
            // An empty enddate is passed as an empty string instead of a formatted date; begindate
            // has no such fallback.
            dbHelper.AddParameter("@szEndDate", String.IsNullOrEmpty(queryParams.GetValue<string>("enddate")) ? "" : AppUtils.DateToStr(queryParams.GetValue<DateTime>("enddate")));
            dbHelper.AddParameter("@Ktypeid", queryParams.GetValue<string>("ktypeid"));
            dbHelper.AddParameter("@BranchId", branchInfo.GetValue<string>("branchid"));
            // @cMOde is "JMD" only when the resolved branch has type BranchType.Stores, and empty
            // for every other branch type.
            dbHelper.AddParameter("@cMOde", branchInfo.GetValue<int>("branchtype") == (int)BranchType.Stores ? "JMD" : "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZLoadPdBill");
            dbHelper.Dispose();

            return dt;
        }
    }
}
