/*
 * Serves the inner receivable detail page. Initialize fetches the opening balance from
 * Web_GetInnerPreTotal, formats it for display and stores it in PageParams, then hands PageParams
 * to a paging data source. The data source runs Web_QueryInnerArDetail through the helper, which
 * appends a running balance that starts from that stored opening balance. pretotal must therefore
 * be in PageParams before the data source is created and queried.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	/// <summary>
	/// 内部往来账款明细
	/// </summary>
	[NeedLogin]
	public class InnerArQueryDetailService : PageService
	{
		#region Page

		public override void Initialize()
		{
			base.Initialize();

			decimal pretotal = Convert.ToDecimal(GetPreArApTotal(PageParams));
			Context["pretotal"] = AppUtils.FormatNumberZero(pretotal, 2);
			// Stored as the raw decimal so that DoQuery can read it back through queryParams.
			PageParams["pretotal"] = pretotal;
			
			Context["stypename"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
			Context["InnerArQueryDetailDataSource"] = new InnerArQueryDetailDataSource(PageParams);
			Context["billTypes"] = AppUtils.GetBillTypeList();
		}

		private decimal GetPreArApTotal(IHashObject data)
		{
			decimal total = 0;
			DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_GetInnerPreTotal", data);
			foreach (DataRow dr in dt.Rows)
			{
				// Each row overwrites total, so the last row's value wins. With no rows the
				// opening balance is 0.
				total = Convert.ToDecimal(dr["total"]);
			}
			return total;
		}
		#endregion

	}

	[Serializable]
	public class InnerArQueryDetailDataSource : XWDbPagerDataSource
	{
		public InnerArQueryDetailDataSource(IHashObject pageParams):base(UserInfo.ConnectionString)
		{
			// queryParams refers to the same object as PageParams, so the two entries set below
			// are written into the page parameters too.
			queryParams = pageParams;
			queryParams["showredword"] = "0";
			queryParams["OperatorID"] = UserInfo.UserID;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			var helper = new InnerArQueryDetailDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}

	public class InnerArQueryDetailDataSourceHelper
	{
		private DbHelper dbHelper;

		public InnerArQueryDetailDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IHashObject queryParams)
		{
			return GetResultTable(AppUtilsFunction.ExecuteProcedure("Web_QueryInnerArDetail", queryParams), Convert.ToDecimal(queryParams["pretotal"]));
		}
		/// <summary>
		/// Fills ystotal with pretotal plus the cumulative ArAdd minus arreduce, in row order. For
		/// example, pretotal 100 with rows (50, 0) then (0, 30) gives 150 then 120.
		/// </summary>
		public DataTable GetResultTable(DataTable dt, decimal pretotal)
		{
			decimal total = 0;
			dt.Columns.Add("ystotal", typeof(decimal));
			dt.Columns.Add("add", typeof(decimal));
			dt.Columns.Add("reduce", typeof(decimal));
			foreach (DataRow dr in dt.Rows)
			{
				total = total + Convert.ToDecimal(dr["ArAdd"]) - Convert.ToDecimal(dr["arreduce"]);
				dr["ystotal"] = pretotal + total;
			}
			return dt;
		}
	}
}
