/*
 * Serves a VIP consumption-detail list page. Initialize passes the incoming PageParams straight to
 * the page as "obj" and to a pager data source. Retail prices are replaced by a mask string unless
 * the user holds SJQX_LSJ. When the pager queries, the helper fills missing filter keys with
 * defaults and calls FZGetVipPtypeSaleDetail with the filters as positional arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using AppBase = CarpaServer.AppUtils;

namespace CarpaServer.Vip
{
    public class UQueryConsumeDetailForListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //注入默认值
            Context["obj"] = PageParams;
            // The data source keeps this same PageParams object, so defaults added by the helper
            // later land in it too.
            Context["UQueryConsumeDetailForListDataSource"] = new UQueryConsumeDetailForListDataSource(PageParams);
            Context["enablePrint"] = true;
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
        }
    }

    [Serializable]
    public class UQueryConsumeDetailForListDataSource : XWDbPagerDataSource
    {
        public UQueryConsumeDetailForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            UQueryConsumeDetailForListDataSourceHelper helper = new UQueryConsumeDetailForListDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }
    public class UQueryConsumeDetailForListDataSourceHelper
    {
        private DbHelper dbHelper;
        public UQueryConsumeDetailForListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Fills gaps in the shared queryParams before the call. ptypeid defaults to empty, and
        /// xizhi becomes 全部 when it is absent or empty, so the procedure always receives these two.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            if (!queryParams.ContainsKey("ptypeid"))
            {
                queryParams["ptypeid"] = "";
            }
            if (!queryParams.ContainsKey("xizhi"))
            {
                queryParams["xizhi"] = "全部";
            }
            if (queryParams["xizhi"].ToString() == "")
            {
                queryParams["xizhi"] = "全部";
            }
            // Arguments are positional and must stay in the procedure's parameter order. The
            // literal "1" and the two empty strings fill fixed slots between etypeid and
            // syctypeid. Other keys are read without a ContainsKey check.
            return GetResultDataTable(this.dbHelper.ExecuteProcedure("FZGetVipPtypeSaleDetail", queryParams["cardid"], queryParams["sHolderName"], queryParams["CardType"], queryParams["ctypeid"], queryParams["startdate"], queryParams["enddate"], queryParams["ptypeid"], queryParams["opetypeid"], queryParams["xizhi"], queryParams["etypeid"], "1","" ,"",queryParams["syctypeid"]));
        }

        /// <summary>
        /// Passes the procedure's table through unchanged; DoQuery routes every result through here
        /// before returning it to the pager.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
