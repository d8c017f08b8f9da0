/*
 * Sets up the POS sale list page and its stored-procedure query. Initialize fills default filter
 * values: dates from AppUtils.CheckMonthProcDate to the current date, and whole-day times. A Jm
 * operator gets their own branch as the branch filter. The delayed-query data source maps the page
 * parameters onto the parameters of GP_PosSaleStat, with the same defaults for any value that is
 * missing.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Pos
{
    public class PosSaleListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["startdate"] =AppUtils.CheckMonthProcDate();
            info["starttime"] = "00:00:00";
            info["enddate"] = AppUtils.GetCruDate();
            info["endtime"] = "23:59:59";
            // A Jm operator starts with their own branch as the filter, and BranchIsEnabled turns
            // the branch choice off for them; other users start with no branch.
            info["ctypeid"]=AppUtils.UserInfo.IsJmOperator?AppUtils.UserInfo.BranchID:"";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchName : "";
            Context["BranchIsEnabled"] = !AppUtils.UserInfo.IsJmOperator;
            Context["info"] = info;
            Context["printEnabled"] = UserLimit.POSXSLSCX_DY;
            Context["datasource"] = new PosSaleListDataSource(PageParams);
        }

    }

    [Serializable]
    [DelayQuery]
    public class PosSaleListDataSource : XWDbPagerDataSource
    {
		public PosSaleListDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
            queryParams = pageParams;
		}

        /// <summary>
        /// Each GetValue default matches the value Initialize prefills, so a parameter left unset
        /// queries the same range the page first shows.
        /// </summary>
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
			dbHelper.AddParameter("@SaleDateBegin", queryParams.GetValue<string>("startdate",AppUtils.CheckMonthProcDate()));
			dbHelper.AddParameter("@SaleDateEnd", queryParams.GetValue<string>("enddate",AppUtils.GetCruDate()));
			dbHelper.AddParameter("@SaleTimeBegin", queryParams.GetValue<string>("starttime","00:00:00"));
            dbHelper.AddParameter("@SaleTimeEnd", queryParams.GetValue<string>("endtime", "23:59:59"));
			dbHelper.AddParameter("@BranchID", queryParams.GetValue<string>("ctypeid",""));
            dbHelper.AddParameter("@ktypeid", queryParams.GetValue<string>("ktypeid", ""));
			dbHelper.AddParameter("@BillCode", queryParams.GetValue<string>("billcode",""));
			dbHelper.AddParameter("@PosName", queryParams.GetValue<string>("posfullname",""));
			dbHelper.AddParameter("@VipNo", queryParams.GetValue<string>("vipusercode",""));
			dbHelper.AddParameter("@ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // An empty colour or size id is sent as "-1", while the other empty filters are sent
            // as empty strings.
            dbHelper.AddParameter("@ColorID", queryParams.GetValue<string>("pctypeid", "") == "" ? "-1" : queryParams.GetValue<string>("pctypeid"));
            dbHelper.AddParameter("@SizeID", queryParams.GetValue<string>("pstypeid", "") == "" ? "-1" : queryParams.GetValue<string>("pstypeid"));
			dbHelper.AddParameter("@CashierETypeID", queryParams.GetValue<string>("etypeidcash",""));
			dbHelper.AddParameter("@SalesManETypeID", queryParams.GetValue<string>("etypeidsale",""));
			dbHelper.AddParameter("@Draft", queryParams.GetValue<string>("billstatus",""));
			dbHelper.AddParameter("@OperationsType", queryParams.GetValue<string>("operatetype",""));
            // The operator id always comes from the logged-in user, not from the page parameters.
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("GP_PosSaleStat");

            return dt;
       }
       /// <summary>
       /// Registers the quantity, original amount, amount and discount columns for totals.
       /// </summary>
       public override void AddSummaryItems(SummaryItemCollection items)
       {
           items.Add("qty");
           items.Add("originaltotal");
           items.Add("total");
           items.Add("discounttotal");
       }
    }
}
