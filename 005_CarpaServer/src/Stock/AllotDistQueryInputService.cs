/*
 * Serves the transfer statistics query input page, where the operator picks outbound and inbound
 * stocks. CheckStockCount runs the Web_CheckStockCount procedure and returns a two-element array:
 * the row count and, only for a select-all request, the matching stock ids joined with commas.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
	///<summary>
	///AllotDistQueryInput.aspx对应的ScriptService
	///商品调拨统计查询-----AllotDistQueryInput
	///采购调拨统计查询-----buySaleAllotDistQueryInput
	///销售调拨统计查询-----BuySaleAllotDistQueryInput
	///</summary>
	[NeedLogin]
	public class AllotDistQueryInputService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		///<summary>
		///用于检查调出调入仓库的的仓库数
		///</summary>
		[WebMethod]
		public object[] CheckStockCount(string ktypeid, string strStockList, string stypeid)
		{
			using (var dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@ktypeid", ktypeid);
				// Passes 0 when the auditing limit is on and 1 otherwise.
				dbHelper.AddParameter("@auditinStock", Limit.LIMIT_AUDITING_BILL_STOCK ? 0 : 1);  // 审核后才能入库
				dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
				dbHelper.AddParameter("@typeid", strStockList);
				dbHelper.AddParameter("@stypeid", stypeid);
				var dtable = dbHelper.ExecuteProcedure("Web_CheckStockCount");
				// "00000" marks a select-all request; in that case the ids have to be collected
				// from the result.
				if (strStockList == "00000")
				{//全选
					// If no stock matches, the call returns count 0 and keeps "00000" as the list.
					if (dtable.Rows.Count == 0)
					{
						return new object[] { 0, "00000" }; ;
					}
					string stocklist = "";
					// Both branches reject 100 or more rows, so at most 99 stocks can be selected.
					if (100 <= dtable.Rows.Count)
					{
						throw new Exception("选中仓库不能超过100个！");
					}
					foreach (DataRow dr in dtable.Rows)
					{
						stocklist += "," + dr["typeid"];
					}
					// Each id is appended with a leading comma, and the first character is then
					// dropped; for example, rows 3 and 7 give ",3,7", which becomes "3,7".
					return new object[] { dtable.Rows.Count, AppUtils.Right(stocklist, stocklist.Length - 1) };
				}
				else
				{//不全选				
					if (100 <= dtable.Rows.Count)
					{
						throw new Exception("选中仓库不能超过100个！");
					}
					// For an explicit list, only the count is returned and the list string is left
					// empty.
					return new object[] { dtable.Rows.Count, "" };
				}
			}
		}
	}
}
