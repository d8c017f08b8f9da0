/*
 * Runs the first POS balance grid query. FZPosCountQuery is called with the date range, branch and
 * PosName from the page parameters, the current user as operator and a fixed @VtypeId of "00001".
 * A string column "choose" is then appended to the result.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Pos
{
    [Serializable]
    [DelayQuery]
    public class PosCountDataSource : XWDbPagerDataSource
    {
        public PosCountDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }


        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            dbHelper.AddParameter("@SaleDateBegin", queryParams.GetValue<string>("startdate"));
            dbHelper.AddParameter("@SaleDateEnd", queryParams.GetValue<string>("enddate"));
            // A missing ctypeid or PosName falls back to an empty string, while the two dates have
            // no default.
            dbHelper.AddParameter("@BranchId", queryParams.GetValue<string>("ctypeid",""));
            dbHelper.AddParameter("@PosName", queryParams.GetValue<string>("PosName", ""));
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@VtypeId", "00001");

            DataTable dt = dbHelper.ExecuteProcedure("FZPosCountQuery");
            dt.Columns.Add("choose", typeof(string), "");
            return dt;      
      
        }

    }
}
