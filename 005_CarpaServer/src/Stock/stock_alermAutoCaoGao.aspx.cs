/*
 * Backs a stock-alarm page that lists items above their upper limit or below their lower limit,
 * and can turn that list into a draft bill. Initialize copies the warehouse parameters into the
 * context and picks which of six column groups to show from ntype and rtype. It also registers the
 * paged data source and sets the cost-price mask and the auto-draft visibility flag. The data
 * source clears the code and name filters, runs Web_QueryStockAlermUpOrDownData through its
 * helper, and copies zdqty into two extra summable columns. AutoCaoGao runs the draft procedure in
 * a transaction and returns its return code together with the generated bill code.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
	/// <summary>
	/// stock_alermAutoCaoGao 的摘要说明
	/// </summary>
	[NeedLogin]
	public class StockAlermAutoCaoGaoService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// PageParams must carry kname, ktypeid, ntype and rtype, because each one is read with
			// ToString.
			Context["kname"] = PageParams["kname"].ToString();
			Context["ktypeid"] = PageParams["ktypeid"].ToString();
			Context["ntype"] = PageParams["ntype"].ToString();
			// Example: ntype "2" with rtype "1" sets only show1 and uses the caption 上限. Any other
			// ntype with rtype "4" sets only show4 and uses 下限.
			if (PageParams["ntype"].ToString() == "2")
			{
				Context["show1"] = (PageParams["rtype"].ToString() == "1" ? true : false);
				Context["show2"] = (PageParams["rtype"].ToString() == "2" ? true : false);
				Context["show3"] = false;
				Context["show4"] = false;
				Context["show5"] = false;
				Context["show6"] = false;
				Context["colname1"] = "上限";
			}
			else
			{
				Context["show1"] = false;
				Context["show2"] = false;
				Context["show3"] = (PageParams["rtype"].ToString() == "3" ? true : false);
				Context["show4"] = (PageParams["rtype"].ToString() == "4" ? true : false);
				Context["show5"] = (PageParams["rtype"].ToString() == "5" ? true : false);
				Context["show6"] = (PageParams["rtype"].ToString() == "6" ? true : false);
				Context["colname1"] = "下限";
			}
			Context["StockAlermAutoCaoGaoDataSource"] = new StockAlermAutoCaoGaoDataSource(PageParams);
			// The mask is "****" when the user lacks the cost-price permission, and an empty
			// string otherwise.
			Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Context["showAutoCaoGao"] = IfShowAutoCaoGao(PageParams["ktypeid"].ToString());
		}

		[Galbenia.Web.Ajax.WebMethod]
		public bool IfShowAutoCaoGao(string ktypeid)
		{
			string[] ntype = ktypeid.Split(',');
			// The button is shown for the id "00000", or for a single id that CheckBaseIsParent
			// reports as not a parent. Example: "001,002" splits into two parts and gives false.
			if (ktypeid == "00000" || (ntype.Length <= 1 && !StockUtils.CheckBaseIsParent("stock", ktypeid)))
				return true;
			else
				return false;
		}

		[Galbenia.Web.Ajax.WebMethod]
		public object[] AutoCaoGao(string ktypeid, string usercode, string fullname, string flag, string bflag, string rtype, string chk, string numvalue, string etypeid, string ptypeid, string ktypeid1,int virtualstock)
		{
			int re = 0;
			string code = "";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
				dbHelper.AddParameter("@KTypeId", ktypeid);
				dbHelper.AddParameter("@UserCode", usercode);
				dbHelper.AddParameter("@FullName", fullname);
				dbHelper.AddParameter("@Flag", flag);
				dbHelper.AddParameter("@bFlag", bflag);
				dbHelper.AddParameter("@rtype", rtype);
				dbHelper.AddParameter("@chk", chk);
				dbHelper.AddParameter("@numvalue", numvalue);
				dbHelper.AddParameter("@etypeid", etypeid);
				dbHelper.AddParameter("@ptypeid", ptypeid);
				// @bcode is an output parameter, read back after the procedure runs as the
				// generated bill code.
				dbHelper.AddOutputParameter("@bcode", "");
				dbHelper.AddParameter("@ktypeid1", ktypeid1);
				dbHelper.AddParameter("@virtualstock", virtualstock);
				dbHelper.AddParameter("@virtualqtysql", UserConfig.VirtualQtySQL);
				try
				{
					// The procedure runs inside a transaction, which is committed only when its
					// return value is 0 and rolled back otherwise. The return value is passed back
					// unchanged in both cases.
					dbHelper.BeginTransaction();
					IHashObject retValuesMap;
					re = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_StockAlermUpOrDownDataAutoCaoGao", out retValuesMap);
					// The code is read before the commit or rollback decision, so it is returned
					// whatever the outcome.
					code = retValuesMap["@bcode"].ToString();
					if (re == 0)
						dbHelper.CommitTransaction();
					else
						dbHelper.RollbackTransaction();
					return new object[] { re, code };
				}
				catch (Exception)
				{
					// Any exception is replaced by this generic message, and the original
					// exception is not attached.
					throw new Exception("执行生成草稿算法出错！");
				}
			}
		}
	}

	#region 数据源

	/// <summary>
	/// StockAlermAutoCaoGaoDataSource 的摘要说明
	/// </summary>
	[Serializable]
	public class StockAlermAutoCaoGaoDataSource : XWDbPagerDataSource
	{
		public StockAlermAutoCaoGaoDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			// queryParams refers to the same object as pageParams, so the two assignments below
			// also change the page's own parameters.
			queryParams = pageParams;
			// Clearing usercode and fullname means the list query always runs with empty code and
			// name filters.
			queryParams["usercode"] = "";
			queryParams["fullname"] = "";
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
		  StockAlermAutoCaoGaoDataSourceHelper helper=new StockAlermAutoCaoGaoDataSourceHelper(dbHelper);
          return helper.DoQuery(queryParams);
			
		}

		/// <summary>
		/// szdqty and xzdqty exist only because GetResultDataTable adds them.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			items.Add("qty");
			items.Add("total");
			items.Add("upqty");
			items.Add("ccqty");
			items.Add("cctotal");
			items.Add("downqty");
			items.Add("syqty");
			items.Add("sytotal");
			items.Add("orderqty");
			items.Add("syorderqty");
			items.Add("syordertotal");
			items.Add("zdqty");
			items.Add("cczdqty");
			items.Add("cczdtotal");
			items.Add("syzdqty");
			items.Add("syzdtotal");
			items.Add("szdqty");
			items.Add("xzdqty");
		}
	}
	#endregion

	#region 数据源处理

	public class StockAlermAutoCaoGaoDataSourceHelper
	{
		private DbHelper dbHelper;

		public StockAlermAutoCaoGaoDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}
		public System.Data.DataTable DoQuery(IDictionary<string, object> queryParams)
		{
		  // virtualstock defaults to "false" and virtualqtysql to an empty string when absent.
		  // Every other key must be present, and the argument order must match the procedure.
		  return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryStockAlermUpOrDownData",UserInfo.UserID,
				queryParams["etypeid"], queryParams["ktypeid"], queryParams["ptypeid"], queryParams["usercode"],
				queryParams["fullname"], queryParams["ntype"],queryParams["rtype"], queryParams["numvalue"],
				queryParams.ContainsKey("virtualstock") ? queryParams["virtualstock"]:"false",
				queryParams.ContainsKey("virtualqtysql") ? queryParams["virtualqtysql"]:""));

		}

		public System.Data.DataTable GetResultDataTable(System.Data.DataTable dt)
		{
			// Both new decimal columns are copies of zdqty, so the same quantity can be shown and
			// totalled under two column names. A DBNull in zdqty is copied as DBNull.
			dt.Columns.Add("szdqty",typeof(decimal));
			dt.Columns.Add("xzdqty",typeof(decimal));
			foreach (System.Data.DataRow srow in dt.Rows)
			{
				srow["szdqty"] = srow["zdqty"];
				srow["xzdqty"] = srow["zdqty"];
			}
			return dt;
		}
	}
	#endregion
}
