/*
 * Serves a VIP fill-record query page. Initialize seeds the page context with a default date
 * range, a print flag and a paged data source built from the page parameters. The data source
 * hands each query to a helper, which binds those parameters plus the current user's branch and
 * operator details and runs a stored procedure. A separate ajax method resolves a card number to
 * its card id.
 */
using System;
using System.Linq;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;








namespace CarpaServer.Vip
{
    public class UVipFSRecordService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();


            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            Context["UVipFSRecordDataSource"] = new UVipFSRecordDataSource(PageParams);

            Context["enablePrint"] = UserLimit.VIPCZCX_DY;
        }

        [Galbenia.Web.Ajax.NeedSyncProxy()]
        [Galbenia.Web.Ajax.WebMethod()]
        public string VipCardId(string vipCardNo)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null card number is sent as an empty string, so the lookup still runs and
                // simply finds no row.
                dbHelper.AddParameter("@cardno", vipCardNo ?? "");
                object result = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@cardno");

                // When no card matches, the method returns an empty string rather than null, so
                // callers only need to test for "".
                if (result == null)
                {
                    return "";
                }
                else
                {
                    return result.ToString();
                }
            }
        }
    }
    [Serializable, DelayQuery]
    public class UVipFSRecordDataSource : XWDbPagerDataSource
    {
        public UVipFSRecordDataSource(Galbenia.Web.Script.IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // DoQuery reads queryParams later, so the page parameters passed here decide every
            // query this source runs.
            queryParams = pageParams;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Adds fillmoney as the summary column for the result.
            items.Add("fillmoney");
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UVipFSRecordDataSourceHelper helper = new UVipFSRecordDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    public class UVipFSRecordDataSourceHelper
    {
        DbHelper dbHelper;
        public UVipFSRecordDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {

            dbHelper.AddParameter("@IsJms", AppUtils.UserInfo.IsJmOperator);
            dbHelper.AddParameter("@UserBranchID", AppUtils.UserInfo.BranchID);

            // Only cardno is checked for presence and falls back to an empty string when absent;
            // the other keys are read directly.
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@CardType", queryParams["CardType"]);
            dbHelper.AddParameter("@branchid", queryParams["syctypeid"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            // Atypeid and DeptID are always bound as empty strings.
            dbHelper.AddParameter("@Atypeid", "");
            dbHelper.AddParameter("@FillType", queryParams["FillType"]);	//充值类型
            dbHelper.AddParameter("@TimeBgn", queryParams["startdate"]);
            dbHelper.AddParameter("@TimeEnd", queryParams["enddate"]);
            dbHelper.AddParameter("@DeptID", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            return dbHelper.ExecuteProcedure("FN_FZGetVipMoneyRecord");
        }
    }
}
