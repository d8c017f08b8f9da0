/*
 * Serves the POS cash line query page. Initialize fills default filters and permission flags, and
 * PosCashLineDataSource runs GP_PosCashStat_NEW with those filters to feed a paged grid. Users
 * with IsJmOperator set get their own branch filled in, and the branch field is disabled for them.
 * The data source keeps the page parameters as its query parameters, maps each one to a procedure
 * parameter with defaults for the optional ones, and adds the current user id.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
namespace CarpaServer.Pos
{
    //POS收银流水POS
    public class PosCashLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "POS收银流水查询";

            bool flag = AppUtils.UserInfo.IsJmOperator;
            
            IHashObject info=new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // Start and end times default to the whole day, so the first query covers full days
            // across the default date range.
            info["starttime"] = "00:00:00";
            info["endtime"] = "23:59:59";
            info["ctypeid"] = flag ? AppUtils.UserInfo.BranchID : "";
            info["cfullname"] = flag ? AppUtils.UserInfo.BranchName : "";

            // Branch selection is enabled only for users who are not IsJmOperator, because those
            // users already have their own branch fixed above.
            Context["BranchIsEnabled"] = !flag;

            Context["info"] = info;
            Context["enablePrint"] = UserLimit.POSSYLSCX_DY;

            Context["datasource"] = new PosCashLineDataSource(PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class PosCashLineDataSource : XWDbPagerDataSource
    {
        public PosCashLineDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) { queryParams = pageParams; }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The four date and time values are read without defaults, while the remaining filters
            // fall back to an empty string or, for billstatus, to -1.
            dbHelper.AddParameter("@SaleDateBegin", queryParams.GetValue<string>("startdate"));//--销售单据范围(开始日期)
            dbHelper.AddParameter("@SaleDateEnd", queryParams.GetValue<string>("enddate"));//--销售单据范围(结束日期)
            dbHelper.AddParameter("@SaleTimeBegin", queryParams.GetValue<string>("starttime"));//--销售单据范围(开始时间)
            dbHelper.AddParameter("@SaleTimeEnd", queryParams.GetValue<string>("endtime"));//--销售单据范围(结束时间)
            dbHelper.AddParameter("@BillCode", queryParams.GetValue<string>("BillCode", ""));//--销售单号
            dbHelper.AddParameter("@PosName", queryParams.GetValue<string>("PosName", ""));//--收银机(POS机)名称
            dbHelper.AddParameter("@ktypeid", queryParams.GetValue<string>("ktypeid", ""));//--要查询专卖店名称.
            dbHelper.AddParameter("@CashierETypeID", queryParams.GetValue<string>("etypeidcash", ""));//--收银员ID
            dbHelper.AddParameter("@SalesManETypeID", queryParams.GetValue<string>("etypeidsale", ""));//--销售员ID
            dbHelper.AddParameter("@VipNo", queryParams.GetValue<string>("VipNo", ""));//--会员卡号
            dbHelper.AddParameter("@Draft", queryParams.GetValue<string>("billstatus", "-1"));//--草稿标识-、-1--所有单据-、1--已传送-、0--未传送-、2完成
            dbHelper.AddParameter("@BranchID", queryParams.GetValue<string>("ctypeid", ""));//--POS店(门店)ID
            // The operator id comes from the logged-in user, not from the page.
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("GP_PosCashStat_NEW");
            return dt;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals are requested for these five result columns.
            items.Add("total");
            items.Add("GatheringMoney");
            items.Add("BillDisCount");
            items.Add("RetReplaceCashSum");
            items.Add("yhtotal");
        }
    }
}
