/*
 * Drives the retail detail report. Initialize seeds default dates and the branch.
 * QueryRetailListDataSource hands each query to QueryRetailListDataSourceHelper, which fills in
 * filter defaults and runs the QueryRetailReportList procedure. The data source keeps the page
 * parameters as its query values, and the helper writes its defaults back into that same object.
 */
using System; 
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;	
using System.Data;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Retail 
{	
	public class RetailListReportService : PageService 
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["QueryRetailListDataSource"]=new QueryRetailListDataSource(PageParams);
			IHashObject entityObject=new HashObject();
			// The start date comes from the month-processing date helper and the end date from the
			// current date helper.
			entityObject["startDate"] = AppUtils.CheckMonthProcDate();
			entityObject["endDate"] = AppUtils.GetCruDate();
			// A branch given in the page parameters wins. Otherwise branch operators get their own
			// branch and others get the fixed internal branch id and label.
			entityObject["ctypeid"]=PageParams.ContainsKey("ctypeid")?PageParams.GetValue<string>("ctypeid").ToString():AppUtils.UserInfo.IsJmOperator?AppUtils.UserInfo.BranchID.ToString():"00001";
			entityObject["cfullname"]=PageParams.ContainsKey("cfullname")?PageParams.GetValue<string>("cfullname").ToString():AppUtils.UserInfo.IsJmOperator? AppUtils.GetBaseFullName("branch",AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
			Context["obj"]=entityObject;
			Context["enablePrint"] = UserLimit.LSDMXFX_DY;
            Context["enableLook"] = UserLimit.LSDMXFX_DYDJ;
			AppUtils.GetDigits(Context);
		}
	}
	
	[Serializable,DelayQuery]
	public class QueryRetailListDataSource : XWDbPagerDataSource
	{
		public QueryRetailListDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			queryParams=pageParams;
		}
		
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			// The helper works on the pager's DbHelper rather than opening its own connection.
			QueryRetailListDataSourceHelper helper = new QueryRetailListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
		}
		
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			// These are the report columns totalled in the grid summary.
			items.Add("qty");
			items.Add("totalPrice");
			items.Add("discountTotal");
			items.Add("vipDiscount");
			items.Add("bargainTotal");
		}
	}
    public class QueryRetailListDataSourceHelper
    {
        DbHelper dbHelper;
        public QueryRetailListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Defaults are written into queryParams itself, so they stay in place for later
            // queries that reuse the same object.
            if (!queryParams.ContainsKey("ochildtypeid1")) { queryParams["ochildtypeid1"] = "全部"; }
            // The child name falls back to the fixed all label when it is absent or empty: ""
            // becomes that label, while "X" is kept.
            queryParams["ochildfullname"] = queryParams.ContainsKey("ochildfullname") ? (string.IsNullOrEmpty(queryParams.GetValue<string>("ochildfullname", "")) ? "全部" : queryParams.GetValue<string>("ochildfullname", "")) : "全部";
            // The operator id always comes from the signed-in user, not from the query values.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@startDate", queryParams["startDate"]);
            dbHelper.AddParameter("@endDate", queryParams["endDate"]);
            dbHelper.AddParameter("@vchType", queryParams["vchType"]);
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("@btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("@ktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@oparenttypeid1", queryParams["oparenttypeid1"]);
            dbHelper.AddParameter("@ochildtypeid1", queryParams["ochildtypeid1"]);
            dbHelper.AddParameter("@ochildfullname", queryParams["ochildfullname"]);
            // The branch filter is read from ctypeid, the key Initialize seeds.
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("QueryRetailReportList");
            return dt;
        }
	}
}
