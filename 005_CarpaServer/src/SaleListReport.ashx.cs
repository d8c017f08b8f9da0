/*
 * Serves a sales list report page: Initialize copies the date range from page parameters into
 * Context and attaches a paging data source and a total formatted to two decimals. The data source
 * delegates querying to SaleListReportHelper.
 */
namespace CarpaServer
{
  using System;
  using Galbenia.XiWa;
  using Galbenia.XiWa.Script;
  using Galbenia.Web.Script;
  using Galbenia.Web.Ajax;
  using System.Data;
  using System.Data.SqlClient;
  using CarpaServer.Vch;
  using CarpaServer.Account;


	[NeedLogin]
	public class Js_SaleListReportBASEService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
			Context["startdate"] = PageParams["startdate"].ToString();
			Context["enddate"] = PageParams["enddate"].ToString();
			Context["SaleListReportDataSource"] = new SaleListReportDataSource(PageParams);

			Context["total"] = AppUtils.FormatNumberZero(SaleListReportHelper.GetTotal00(PageParams), 2);
		}

	}

	[Serializable]
	public class SaleListReportDataSource : XWDbPagerDataSource
	{
		private decimal total = 0;
		public SaleListReportDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			// Fills in the user's stypeid and OperatorID through CheckSetValue and clears orderby
			// before any query runs.
			queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
			queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
			queryParams["orderby"] = "";
		}



		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            SaleListReportHelper helper = new SaleListReportHelper(dbHelper);
			return helper.DoQuery(queryParams, out total);
		}


		/// <summary>
		/// Adds each cached row's lttotal onto total, which DoQuery also sets through its out
		/// parameter, then registers lttotal as a summary column.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			DataTable dt = QueryCache;
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
				{
					total += Convert.ToDecimal(dr["lttotal"]);
				}
			}
			items.Add("lttotal");
		}




	}
}
