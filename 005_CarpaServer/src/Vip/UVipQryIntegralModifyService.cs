/*
 * Serves a page that queries VIP points modification history through a stored procedure.
 * Initialize puts default dates, a branch filter and the print permission into the page context
 * and creates the paged data source. The data source runs its query through a helper that binds
 * the query parameters and executes the procedure.
 */
using System;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

using Galbenia.Web.Ajax;

namespace CarpaServer.Vip
{
    public class UVipQryIntegralModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            obj["startdate"] = AppUtils.CheckMonthProcDate();
            obj["enddate"] = AppUtils.GetCruDate();
            // The branch filter is the full branch id only when its first five characters are
            // 00004; otherwise it is empty. The id must be at least five characters long or
            // Substring throws.
            obj["branchid"] = AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004" ? AppUtils.UserInfo.BranchID.ToString() : "";               
            Context["obj"] = obj;
            Context["UVipQryIntegralModifyDataSource"] = new UVipQryIntegralModifyDataSource(PageParams);
            Context["enablePrint"] = UserLimit.VIPJFXGCX_DY;
        }     
    }
    [Serializable]
    [DelayQuery]
    public class UVipQryIntegralModifyDataSource : XWDbPagerDataSource
    {
        public UVipQryIntegralModifyDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as pageParams, so blanking the filter keys
            // below also changes the caller's page parameters.
            queryParams = pageParams;
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["sCardNo"] = "";
            queryParams["sHolderName"] = "";
            queryParams["etypeid"] = "";
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UVipQryIntegralModifyDataSourceHelper helper = new UVipQryIntegralModifyDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
    public class UVipQryIntegralModifyDataSourceHelper
    {
        DbHelper dbHelper;
        public UVipQryIntegralModifyDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("@BeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@cardno", queryParams["sCardNo"]);
            dbHelper.AddParameter("@HolderName", queryParams["sHolderName"]);
            dbHelper.AddParameter("@Etypeid", queryParams["etypeid"]);
            // The branch value is computed again from the current user here rather than taken from
            // queryParams.
            dbHelper.AddParameter("@branchid", AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004"  ? AppUtils.UserInfo.BranchID.ToString() : "");
            return dbHelper.ExecuteProcedure("FN_FZGetVipIntegralModifyHis");
        }
    }
}
