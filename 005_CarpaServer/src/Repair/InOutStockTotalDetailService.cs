/*
 * Builds the stock in/out detail page for one product. Initialize puts a paged data source into
 * Context under WxinOutStockDetailDataSource, then SetContext fills the header labels and the
 * opening quantity. When the grid queries, the data source runs the Comm_Wx_StockChangeRep_Mx
 * procedure. GetResultTable then splits each row's movement into in and out columns and keeps a
 * running balance. That balance starts from the quantity and cost total held before startdate,
 * read with the same filters that SetContext uses for the header.
 */
namespace CarpaServer.Repair
{
	using System;
	using System.Data;
	using System.Web;
	
	using Galbenia.Web.Ajax;
	using Galbenia.XiWa;
	using Galbenia.XiWa.Script;
	using Galbenia.Web.Script;

	[NeedLogin]
	public class InOutStockTotalDetailService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["WxinOutStockDetailDataSource"] = new WxFillInOutStockDetailDataSource(PageParams);
			SetContext();
		}
		private void SetContext()
		{
			Context["billTypes"] = AppUtils.GetBillTypeList();
			// The last argument is 0 here for the opening quantity. GetResultTable passes 1 for
			// the same call when it needs the opening cost total.
			decimal iniqty;
			iniqty = ElreRia.Repair.RepairUtils.GetStypePreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID, PageParams["ptypeid"].ToString(), PageParams["ktypeid"].ToString(),
						PageParams.GetValue<string>("etypeid", ""), PageParams.GetValue<string>("stypeid", UserInfo.StypeID), 0);
			// When ptypeid is a parent node, the page lists a product category, so the per-bill
			// number and bill type columns are hidden and the product column is shown.
			if (CarpaServer.Stock.StockUtils.CheckBaseIsParent("ptype", PageParams["ptypeid"].ToString()))
			{
				Context["ptypeHint"] = "商品类别";
				Context["showNum"] = false;
                Context["showbilltype"] = false;
				Context["showptype"] = true;
				Context["ifparent"] = true;
			}
			else
			{
				Context["ptypeHint"] = "所查商品";
				Context["showNum"] = true;
                Context["showbilltype"] = true;
				Context["showptype"] = false;
				Context["ifparent"] = false;
			}
			// The format keeps up to four decimals and drops trailing zeros, so 12.5000 becomes
			// "12.5" and 0 becomes "0".
			Context["iniqty"] = iniqty.ToString("###########0.####");
			Context["pfullname"] = AppUtils.GetBaseFullName("ptype", PageParams["ptypeid"].ToString());
			// An empty ktypeid means no warehouse filter, so the all-warehouses label is shown
			// instead of a looked-up name.
			if (string.IsNullOrEmpty(PageParams["ktypeid"].ToString()))
				Context["kfullname"] = "全部仓库";
			else
				Context["kfullname"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString(), "stock");
			// An empty etypeid falls back to UserInfo.PublicManEty, and the id "00001" is shown
			// with the all-handlers label rather than looked up.
			string temptempId = PageParams["etypeid"].ToString() == "" ? UserInfo.PublicManEty : PageParams["etypeid"].ToString();
			Context["efullname"] = temptempId == "00001" ? "全部经手人" : AppUtils.GetUserSelectNameFromId(temptempId, "employee");
		}
	}

	[Serializable]
	public class WxFillInOutStockDetailDataSource : XWDbPagerDataSource
	{
		/// <summary>
		/// Seeds fixed query keys on the page parameters: date-ascending sort, the current
		/// operator, showRedWord as the char '0', and intType 0.
		/// </summary>
		public WxFillInOutStockDetailDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			queryParams["sortfield"] = "ByDate_a";
			queryParams["OperatorId"] = UserInfo.UserID;
			queryParams["showRedWord"] = '0';
			queryParams["intType"] = 0;
			queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
		}

		/// <summary>
		/// Maps the page's lowercase keys to the procedure's parameter names (BeginDate, PtypeId,
		/// OrderBy) and fixes the others before the call. The raw result then goes through
		/// GetResultTable with the same filters.
		/// </summary>
		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
			queryParams["BeginDate"] = queryParams["startdate"];
			queryParams["AtypeId"] = "0000100001";
			queryParams["BtypeId"] = 0;
			queryParams["cMode"] = "";
			queryParams["PreQty"] = 0;
			queryParams["PreTotal"] = 0;
			queryParams["OrderBy"] = queryParams["sortfield"];
			queryParams["PtypeId"] = queryParams["ptypeid"];
			return GetResultTable(AppUtilsFunction.ExecuteProcedure("Comm_Wx_StockChangeRep_Mx", queryParams), queryParams["startdate"].ToString(), queryParams["ptypeid"].ToString(), queryParams["ktypeid"].ToString(), queryParams["etypeid"].ToString(), queryParams.GetValue<string>("stypeid", UserInfo.StypeID));
		}

		/// <summary>
		/// Grid totals are summed only over the split in and out quantities.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("rqty");
			items.Add("cqty");
		}

		/// <summary>
		/// Rows are walked in table order, so the running balance follows the procedure's sort
		/// order. For example, opening qty 10 with rows +5 then -3 gives rqty 5 and leftqty 15,
		/// then cqty 3 and leftqty 12. Only one of rqty or cqty is set per row, and the other stays
		/// DBNull. A qty of zero counts as incoming. The casts expect qty and costtotal to be
		/// non-null decimals.
		/// </summary>
		public DataTable GetResultTable(DataTable dt, string startdate, string typeid, string ktypeid, string etypeid, string stypeid)
		{
			dt.Columns.Add("rqty", typeof(decimal));
			dt.Columns.Add("cqty", typeof(decimal));
			dt.Columns.Add("leftqty", typeof(decimal));
			dt.Columns.Add("lefttotal", typeof(decimal));
			decimal iniqty = ElreRia.Repair.RepairUtils.GetStypePreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, etypeid, stypeid, 0);
			decimal inetotal = ElreRia.Repair.RepairUtils.GetStypePreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, etypeid, stypeid, 1);
			foreach (DataRow row in dt.Rows)
			{
				if ((decimal)row["qty"] >= 0)
					row["rqty"] = (decimal)row["qty"];
				else
					row["cqty"] = Math.Abs((decimal)row["qty"]);
				iniqty += (decimal)row["qty"];
				inetotal += (decimal)row["costtotal"];
				row["leftqty"] = iniqty;
				row["lefttotal"] = inetotal;
			}
			return dt;
		}
	}
}
