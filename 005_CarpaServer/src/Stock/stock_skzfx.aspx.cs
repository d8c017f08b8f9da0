/*
 * Lists batch detail rows for one product, batch and warehouse, sorted newest bill first.
 * Initialize registers the paged data source and the bill type list. The data source passes its
 * DbHelper to the helper, which calls Web_QueryPTypePcMx and then adds display-ready cost columns.
 * A row's cost is masked only when the user lacks the cost-price permission and the row's bill
 * type is in a fixed list. Otherwise the cost is formatted to 4 decimals for the price and 2 for
 * the total.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.Stock
{
	/// <summary>
	/// stock_skzfx 的摘要说明
	/// </summary>
	[NeedLogin]
	public class PTypeBzqCxPcGzService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["PTypeBzqCxPcGzDataSource"] = new PTypeBzqCxPcGzDataSource(PageParams);
			Context["billTypes"] = AppUtils.GetBillTypeList();
		}
	}

	#region 数据源

	/// <summary>
	/// PTypeBzqCxPcGzDataSource 的摘要说明
	/// </summary>
	[Serializable]
	public class PTypeBzqCxPcGzDataSource : XWDbPagerDataSource
	{
		public PTypeBzqCxPcGzDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}
		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
			PTypeBzqCxPcGzDataSourceHelper helper = new PTypeBzqCxPcGzDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}
	#endregion

	#region 数据源处理

	public class PTypeBzqCxPcGzDataSourceHelper
	{
		private DbHelper dbHelper;
		public PTypeBzqCxPcGzDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}
		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			// The sort column and direction are fixed arguments, so the page parameters cannot
			// change the order.
			return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryPTypePcMx", UserInfo.UserID, queryParams["ptypeid"],
				queryParams["pc"], queryParams["ktypeid"], "B.BillDate",
				"DESC"));
		}

		public DataTable GetResultDataTable(DataTable dt)
		{
			string billType, isShowCostPrice;
			billType = "";
			isShowCostPrice = "1";
			// The flag follows the cost-price permission: "1" shows costs on every row, and "0"
			// masks the listed bill types.
			if (Limit.LIMIT_CHECKCOSTPRICE)
				isShowCostPrice = "1";
			else
				isShowCostPrice = "0";
			// These columns are strings so that they can hold either a formatted number or the
			// "****" mask.
			dt.Columns.Add("ncostprice", typeof(string));
			dt.Columns.Add("ncosttotal", typeof(string));

			foreach (DataRow row in dt.Rows)
			{
				billType = row["billtype"].ToString();
				if (isShowCostPrice == "1")
				{
					row["ncostprice"] = AppUtils.FormatNumberZero(row["costprice"], 4);
					row["ncosttotal"] = AppUtils.FormatNumberZero(row["costtotal"], 2);
				}
				else
				{
					// Example: a user without the permission sees "****" on a row with billtype
					// "9". A row with billtype "11" still shows its formatted cost.
					if (AppUtils.ListContains("34,17,21,9,14,57,16,126,139,6,161,144,146,173,174,188,201,202", billType))
					{
						row["ncostprice"] = "****";
						row["ncosttotal"] = "****";
					}
					else
					{
						row["ncostprice"] = AppUtils.FormatNumberZero(row["costprice"], 4);
						row["ncosttotal"] = AppUtils.FormatNumberZero(row["costtotal"], 2);
					}
				}
			}
			return dt;
		}
	}

	#endregion
}
