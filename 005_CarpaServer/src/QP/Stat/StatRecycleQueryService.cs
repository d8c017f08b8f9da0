/*
 * 回收站查询报表
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.SessionState; 

using Galbenia.XiWa;
using Galbenia.XiWa.Script;

using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Vch;

namespace CarpaServer.QP.Stat
{
	/// <summary>
	/// Backs the recycle-data page: Initialize publishes a pager source over Qp_QueryRecycleData,
	/// and DelBill removes one bill picked from that list.
	/// </summary>
	[NeedLogin]
	public class StatRecycleQueryService : PageService
	{
		public override void Initialize()
		{
			base.Initialize ();
            base.Context["StatRecycleQueryDataSource"] = new StatRecycleQueryDataSource(PageParams);
        }

        //删除单据
        [WebMethod]
        public void DelBill(IHashObject row)
        {
            // The bill's details are written to a text file first; then its billindex row and its
            // printrecord rows with billtype 180 are deleted, each statement binding its own
            // @nbillid from row["billnumberid"].
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    new DraftBillCxService().WriteDelBillInfoToTxtFile(row["billnumberid"].ToString());

                    dbHelper.AddParameter("@nbillid", row["billnumberid"].ToString());
                    dbHelper.ExecuteNonQuerySQL("delete from billindex where billnumberid = @nbillid");

                    dbHelper.AddParameter("@nbillid", row["billnumberid"].ToString());
                    dbHelper.ExecuteNonQuerySQL("delete from printrecord where billnumberid = @nbillid and billtype=180");
                }
                catch (Exception)
                {
                    // A failure in any of these steps, the text-file write included, is rethrown
                    // as this one generic exception, without the original attached as inner
                    // exception.
                    throw new Exception("删除单据失败-异常！");
                }
            }
        }
    }

    [Serializable]
    public class StatRecycleQueryDataSource : XWDbPagerDataSource
    {
        public StatRecycleQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // The page's zt value is copied under the nType key that travels with the dictionary,
            // and OperatorId is replaced by the logged-in user.
            queryParams["nType"] = queryParams["zt"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Qp_QueryRecycleData", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
        }

    }

    /// <summary>
    /// Runs the same procedure with positional arguments in the order user, startdate, enddate,
    /// etypeid, dtypeid, ptypeid, zt; GetResultTable hands the table back as is, so callers get the
    /// raw procedure output.
    /// </summary>
    public class StatRecycleQueryDataSourceHelper
    {
        private DbHelper dbHelper;

        public StatRecycleQueryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultTable(
                dbHelper.ExecuteProcedure("Qp_QueryRecycleData",
                UserInfo.UserID,
                queryParams["startdate"], queryParams["enddate"],
                queryParams["etypeid"], queryParams["dtypeid"], queryParams["ptypeid"], queryParams["zt"])
                );
        }

        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }

}
