/*
 * Backs the POS balance list. The data source fills default query parameters and calls
 * Gp_PosBalanceListInfo. Initialize exposes that list together with the user's stype and two
 * display flags. CheckRetailInfo tells the page whether PosRetailCash rows exist for an stype.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.QP.Pose
{
    /// <summary>
    ///POSE对账主表设置的页面服务接口
    /// </summary>
    [NeedLogin]
    public class PoseBalanceMainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["list"] = new PoseBalanceMainDataSource(PageParams);
            Context["stypeid"] = UserInfo.StypeID;
            // A second data source over the same PageParams is built only to test QueryData, so
            // isShow is true only when the list has at least one row.
            Context["isShow"] = new PoseBalanceMainDataSource(PageParams).QueryData.Rows.Count == 0 ? false : true;
            Context["isstypeshow"] = SysData.IfSType;
        }

        /// <summary>
        /// 检查是否有零售收款的数据，如果有，则发出提示
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool CheckRetailInfo(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select * from PosRetailCash where stypeid=@stypeid";
                dbHelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                DataTable resultTable = dbHelper.ExecuteSQL(sql);
                // A null table and a table with zero rows both give false.
                return resultTable != null && resultTable.Rows.Count > 0;
            }
        }
    }

    [Serializable]
    public class PoseBalanceMainDataSource : XWDbPagerDataSource
    {
        public PoseBalanceMainDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

            this.queryParams.CheckSetValue("startdate", SysData.MonthProcDate); 
            this.queryParams.CheckSetValue("enddate", SysData.CruDate);
            this.queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            this.queryParams.CheckSetValue("posname", "");
            this.queryParams.CheckSetValue("OperatorId", UserInfo.UserID);//操作员ID
            // Set unconditionally after the CheckSetValue call, so the logged-in user replaces any
            // OperatorId the page sent.
            QueryParams["OperatorId"] = UserInfo.UserID;//操作员ID
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Gp_PosBalanceListInfo", QueryParams);
        }
    }
}
