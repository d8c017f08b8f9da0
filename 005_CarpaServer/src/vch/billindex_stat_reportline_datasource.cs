/*
 * Builds the bill statistics line report. The data source copies page parameters under the names
 * the stored procedure expects, runs Gp_QueryAllBillExLine through its helper, and picks summary
 * columns. The helper adds string display columns and fills them by bill-type group, showing
 * amounts as absolute values except in one group. Amounts are masked with "****" when the user
 * lacks the cost-price permission. If any mask is applied, the helper reports showhj = 0, and
 * AddSummaryItems then masks the matching totals. For that to work, DoQuery must run before
 * AddSummaryItems.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{

	#region 

	/// <summary>
	/// BillIndexStatReportLineDataSource 的摘要说明
	/// </summary>
	[Serializable]
	public class BillIndexStatReportLineDataSource : XWDbPagerDataSource
	{

		/// <summary>
		/// Holds 1 when totals may be shown and 0 once a query has masked at least one value. It
		/// starts at 1, so summaries stay unmasked until a query runs.
		/// </summary>
		private int showhj = 1;

		public BillIndexStatReportLineDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			// These writes go into the shared page-parameter object, copying existing values under
			// the procedure's parameter names. IFCheck is always set to "t".
			queryParams["chvOperatorID"] = UserInfo.UserID;
			queryParams["VchType"] = queryParams["billtype"];
			queryParams["BeginDate"] = queryParams["startdate"];
			queryParams["Parid"] = queryParams["typeid"];
			queryParams["chvBtypeName"] = queryParams["btypeid"];
			queryParams["chvEtypeName"] = queryParams["etypeid"];
			queryParams["chvKtypeName"] = queryParams["ktypeid"];
			queryParams["IFCheck"] = "t";
			queryParams["chvKtypeName2"] = queryParams["ktypeid1"];
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{

			BillIndexStatReportLineDataSourceHelper helper = new BillIndexStatReportLineDataSourceHelper(dbHelper);

			// Each query overwrites showhj with the masking result of the rows it just read.
			DataTable resultDt = helper.DoQuery(queryParams, out showhj);
			return resultDt;
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{

			// Example: showItem 3 with showhj 0 sums qty and shows "****" for ntotal. A showItem
			// outside 1 to 8 adds no summary items.
			switch (Convert.ToInt32(queryParams["showItem"]))
			{
				case 1:		//商品合计
					items.Add("qty");
					if (showhj == 0)
					{
						items.Add("ntotal", "****");
						items.Add("ntaxtotal", "****");
					}
					else
					{
						items.Add("ntotal");
						items.Add("ntaxtotal");
					}
					break;
				case 2:		//税价合计
					items.Add("qty");
					if (showhj == 0)
						items.Add("ntaxtotal", "****");
					else
						items.Add("ntaxtotal");
					break;
				case 3:		//金额合计
					items.Add("qty");
					if (showhj == 0)
						items.Add("ntotal", "****");
					else
						items.Add("ntotal");
					break;
				case 4:		//零售转换合计
					items.Add("rqty");
					items.Add("cqty");
					if (showhj == 0)
					{
						items.Add("nrtotal", "****");
						items.Add("nctotal", "****");
					}
					else
					{
						items.Add("nrtotal");
						items.Add("nctotal");
					}
					break;
				case 5:		//采购订单合计
					if (showhj == 0)
						items.Add("total", "****");
					else
						items.Add("total");
					break;
				case 6:		//合计
					if (showhj == 0)
						items.Add("total", "****");
					else
						items.Add("total");
					break;
				case 7:		//商品求和显示数量
					items.Add("qty");
					break;
				case 8:		//商品求和显示零售转换
					items.Add("rqty");
					items.Add("cqty");
					break;
			}

		}
	}
	#endregion



	#region 
	public class BillIndexStatReportLineDataSourceHelper
	{
		private DbHelper dbHelper;

		public BillIndexStatReportLineDataSourceHelper(DbHelper dbHelper)
		{
			// The timeout is set on the DbHelper passed in by the caller.
			dbHelper.CommandTimeout = 2000;
			this.dbHelper = dbHelper;
		}

		public DataTable DoQuery(IDictionary<string, object> queryParams, out int showhj)
		{
			// The dictionary is converted to an IHashObject because
			// AppUtilsFunction.ExecuteProcedure takes the parameters in that form.
			IHashObject _queryParams = AppUtils.TranIDicToHash(queryParams);
			return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryAllBillExLine", _queryParams), Convert.ToInt32(queryParams["billtype"]), Convert.ToInt32(queryParams["showItem"]), out showhj);
		}

		public DataTable GetResultTable(DataTable dt, int billtype, int showItem, out int showhj)
		{
			// showhj is reset on every call and stays 1 for an empty result, because the loop
			// never runs.
			showhj = 1;
			int billType = billtype;
			bool isShowCostPrice = Limit.LIMIT_CHECKCOSTPRICE; //成本价 小计, 进销差价 小计
			int gridType = UserConfig.Gridtype;

			dt.Columns.Add("nprice", typeof(string));
			dt.Columns.Add("ntotal", typeof(string));
			dt.Columns.Add("ntaxtotal", typeof(string));

			dt.Columns.Add("nrtotal", typeof(string));
			dt.Columns.Add("nctotal", typeof(string));
			foreach (DataRow row in dt.Rows)
			{
				// The group checks are separate ifs, and no bill type appears in more than one
				// list. A type found in no list leaves all five display columns as DBNull.
				if (AppUtils.ListContains("11,45,34,6,140,142,144,146,191,197,196", billtype.ToString()))			//1类
				{
					if (AppUtils.ListContains("34,6,144,146", billtype.ToString()))
					{

						if (isShowCostPrice)
						{
							// Math.Abs shows negative amounts as positive. The price is formatted
							// to 4 decimals and the totals to 2.
							row["nprice"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["price"])), 4);
							row["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["total"])), 2);
							row["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal((Math.Abs(Convert.ToDecimal(row["taxtotal"])))), 2);
						}
						else
						{
							row["nprice"] = "****";
							row["ntotal"] = "****";
							row["ntaxtotal"] = "****";
							showhj = 0;
						}
					}
					else
					{
						row["nprice"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["price"])), 4);
						row["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["total"])), 2);
						row["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal((Math.Abs(Convert.ToDecimal(row["taxtotal"])))), 2);
					}
				}

				if (AppUtils.ListContains("305,178", billtype.ToString()))					//2类
				{
					// This group formats price2 without Abs and never sets ntotal.
					row["nprice"] = AppUtils.FormatNumberZero(row["price2"], 4);
					row["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal((Math.Abs(Convert.ToDecimal(row["taxtotal"])))), 2);
				}

				if (AppUtils.ListContains("9,14,57,139,126,188,201,202", billtype.ToString()))	//6类
				{
					if (isShowCostPrice)
						row["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["total"])), 2);
					else
					{
						row["ntotal"] = "****";
						showhj = 0;
					}
				}

				if (AppUtils.ListContains("148,149,150,151,187", billtype.ToString()))		//7类
				{

					// This group keeps the sign of total, unlike the other groups.
					row["ntotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal(row["total"]), 2);
				}



				if (AppUtils.ListContains("17,21,16,155,160,161,157", billtype.ToString())) //4类
				{
					// Type 160 shows its retail and cost totals even without the cost-price
					// permission, so it never sets showhj to 0.
					if (isShowCostPrice || billType == 160)
					{
						row["nrtotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["rtotal"])), 2);
						row["nctotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["ctotal"])), 2);
					}
					else
					{
						row["nrtotal"] = "****";
						row["nctotal"] = "****";
						showhj = 0;
					}
				}
			}
			return dt;
		}

	}
	#endregion
}
