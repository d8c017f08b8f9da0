/*
 * Sets up the customer order statistics page and runs its query. Initialize fills the filter form;
 * each field takes its value from the page parameters when present, otherwise from defaults based
 * on the user. It also publishes the operation list and the permissions. The data source keeps the
 * page parameters and totals four columns. Its helper fills in a default receiving branch, then
 * calls FNOrderBtype_BS with a fixed voucher type 8 and flag 1. GetOperationList lets the client
 * fetch operation lists again for another operation type or branch.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.vch;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	public class SaleBtypeOrderService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			IHashObject data = new HashObject();
			data["startdate"] = AppUtils.CheckMonthProcDate();//开始日期
			data["enddate"] = AppUtils.GetCruDate();//结束日期
			data["jhstartdate"] = AppUtils.CheckMonthProcDate();//交货开始日期
			data["jhenddate"] = AppUtils.GetCruDate();//交货结束日期

			// The grouping option defaults to "0" when the page was not opened with one.
			data["rdobcgroup"] = PageParams.ContainsKey("rdobcgroup") ? PageParams.GetValue<string>("rdobcgroup").ToString() : "0";
			// Order of choice: a ctypeid page parameter, else the franchise operator's branch,
			// else "00001". For example, a franchise operator in branch 00023 with no parameter
			// gets "00023".
			data["ctypeid"] = PageParams.ContainsKey("ctypeid") ? PageParams.GetValue<string>("ctypeid").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
			data["cfullname"] = PageParams.ContainsKey("cfullname") ? PageParams.GetValue<string>("cfullname").ToString() : AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch",AppUtils.UserInfo.BranchID.ToString()) : "内部机构";//客户机构
			// A missing or null ptypeid becomes "", and so does its display name, which is read
			// from the key "ptypeid_pfullname".
			data["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
			data["pfullname"] = PageParams.ContainsKey("ptypeid_pfullname") && PageParams["ptypeid_pfullname"] != null ? PageParams["ptypeid_pfullname"].ToString() : "";
			Context["info"] = data;
			Context["SaleBtypeOrderDataSource"] = new SaleBtypeOrderDataSource(PageParams);
            // The same operation list for operation type 1 and the chosen branch is stored under
            // both keys.
            Context["ddlOpTypeSource1"] = Context["Opid3"] = SalePageHelper.GetOperationListAndEmptyByOp(1, data["ctypeid"].ToString());
			Context["enablePrint"] = UserLimit.KHDHTJ_DY;
			Context["enableLinkPage"] = UserLimit.SPXSDHTJ;

			AppUtils.GetDigits(Context);

		}

        [WebMethod]
        public System.Collections.IList GetOperationList(int opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
	}

    [Serializable]
    [DelayQuery]
    public class SaleBtypeOrderDataSource : XWDbPagerDataSource
    {
        public SaleBtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        protected override DataTable  DoQuery(DbHelper dbHelper)
        {
            SaleBtypeOrderDataSourceHelper helper = new SaleBtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// These order, completed and uncompleted quantity columns get summary totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
        }
    }

    public class SaleBtypeOrderDataSourceHelper
    {
        private DbHelper dbHelper;

        public SaleBtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {          
            // A receiving branch that is missing, null or empty becomes "全部", so @CustValue1 is
            // never empty. The change is written into queryParams, so the stored parameters keep
            // it for later queries.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            dbHelper.AddParameter("@szvchtype", 8);
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);			//所有类别
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);		//收货机构
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // AuditStatus must be present and non-null, because ToString is called on it.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());	//单据状态
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag",1);
            // A missing or empty opid is sent as "0".
            dbHelper.AddParameter("@OpID1", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            DataTable DataTalbe = new DataTable();
            DataTalbe = dbHelper.ExecuteProcedure("FNOrderBtype_BS");

            return DataTalbe;
        }
    }
}
