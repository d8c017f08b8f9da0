/*
 * Builds the line-style stock query for a paged grid. The constructor writes default values into
 * the page's own parameter hash. DoQuery copies page fields into the parameter names that the
 * stored procedure Gp_qrStockAll_Line reads, and then runs that procedure. GetResultTable adds
 * display and summary columns to every returned row. Each sum* decimal column keeps a raw quantity
 * so the pager can total it, and its matching text column keeps the formatted value;
 * AddSummaryItems links each pair so the footer totals show under the text columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Vch;
namespace CarpaServer.Stock {
	/// <summary>
	/// 联系线形库存数据源
	/// </summary>
	[Serializable]
	public class StockStatusLineDataSource : XWDbPagerDataSource {
		/// <summary>
		/// Keeps a reference to the caller's parameter hash, not a copy, so every default written
		/// here is also seen by the page that owns it. sorttype, sortfield and OperatorID are
		/// always overwritten, while the remaining keys go through CheckSetValue.
		/// </summary>
		public StockStatusLineDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString) {
			this.queryParams = pageParams;
			//初始化常用排序字段
			queryParams["sorttype"] = "";
			queryParams["sortfield"] = "usercode";
            queryParams.CheckSetValue("showzeroqty", 1);
			// The operator id always comes from the logged-in user, so any OperatorID sent with
			// the page is replaced.
			queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams.CheckSetValue("dwgno", "");
            queryParams.CheckSetValue("generaldwgno", "");
            queryParams.CheckSetValue("pycode", "");
		}
		
		/// <summary>
		/// Renames page fields to the procedure's parameter names before each run. For example,
		/// startdate is copied to EndDataPoint, typeid to Parid, ktypeid to szKtypeId and
		/// showkcinfo to IfLendBorrow, and szPeriod is reset to an empty string.
		/// </summary>
		protected override DataTable DoQuery(DbHelper dbHelper) {
            queryParams["EndDataPoint"] = queryParams["startdate"];
            queryParams["Parid"] = queryParams["typeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["szPeriod"] = "";
            queryParams["IfLendBorrow"] = queryParams["showkcinfo"];
            // The raw procedure result goes through GetResultTable before the pager receives it.
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_qrStockAll_Line", queryParams));
		}

        /// <summary>
        /// 返回结果表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetResultTable(DataTable dt)
        {
            bool isDoubleUnit = UserConfig.DoubleUnit;
            // Columns.Add throws on a duplicate column name, so each call needs a fresh procedure
            // result that does not already have these columns.
            dt.Columns.Add("dwgx", typeof(string));
            dt.Columns.Add("kunitrate", typeof(string));
            dt.Columns.Add("jj", typeof(string));		//借进数(量)
            dt.Columns.Add("jc", typeof(string));	//借出数(量)
            dt.Columns.Add("sjczkc", typeof(string));//实际仓租库存
            dt.Columns.Add("wtwjs", typeof(string));		//委托代卖数(量)
            dt.Columns.Add("stwjs", typeof(string));		//受托代卖数(量)
            dt.Columns.Add("sjyykc", typeof(string));//实际盈亏库存
            // Decimal copies of the six extra quantities, so they can be summed as numbers while
            // the text columns above hold the formatted values.
            dt.Columns.Add("sumjj", typeof(decimal));		//借进数(量)
            dt.Columns.Add("sumjc", typeof(decimal));	//借出数(量)
            dt.Columns.Add("sumsjczkc", typeof(decimal));//实际仓租库存
            dt.Columns.Add("sumwtwjs", typeof(decimal));		//委托代卖数(量)
            dt.Columns.Add("sumstwjs", typeof(decimal));		//受托代卖数(量)
            dt.Columns.Add("sumsjyykc", typeof(decimal));//实际盈亏库存
            string fromBaseUnitFullName, fromStockUnitFullName;
            decimal Sonnum = 0, fromStockUnitRate = 0;
            foreach (DataRow dr in dt.Rows)
            {
                dr["sumjj"] = dr["borrowqty"];
                dr["sumjc"] = dr["lendqty"];
                dr["sumsjczkc"] = dr["sjczqty"];
                dr["sumwtwjs"] = dr["wnqty"];
                dr["sumstwjs"] = dr["snqty"];
                dr["sumsjyykc"] = dr["sjyyqty"];
                fromBaseUnitFullName = dr["baseunitfullname"].ToString();
                fromStockUnitFullName = dr["stockunitfullname"].ToString();
                // Convert.ToDecimal throws on DBNull, so the procedure must return a value for
                // sonnum and stockunitrate on every row.
                Sonnum = Convert.ToDecimal(dr["sonnum"]);
                fromStockUnitRate = Convert.ToDecimal(dr["stockunitrate"]);

                // The unit relation text is built only when sonnum is zero, both unit names are
                // non-empty and the rate is nonzero. For example, stock unit "box", base unit "pc"
                // and rate 12 give "1box=" followed by 12 formatted by FormatNumberZeroQty to 4
                // places and then "pc". In every other case the text is left empty.
                if (Sonnum == 0 && fromStockUnitFullName != "" && fromBaseUnitFullName != "" && fromStockUnitRate != 0)
                    dr["dwgx"] = "1" + fromStockUnitFullName + "=" + AppUtils.FormatNumberZeroQty(fromStockUnitRate, 4) + fromBaseUnitFullName;
                else dr["dwgx"] = "";

                // Guards the call to Translate: a zero rate or a zero quantity stores 0 instead.
                // This test compares double values, while the call below uses decimal values of
                // the same fields.
                if (Convert.ToDouble(dr["stockunitrate"]) == 0 || Convert.ToDouble(dr["qty"]) == 0)//除数为零
                {
                    dr["kunitrate"] = 0;
                }
                else
                {
                    // kunitrate holds whatever StockUtils.Translate returns for the base quantity,
                    // the rate and the two unit names.
                    dr["kunitrate"] = StockUtils.Translate(Convert.ToDecimal(dr["qty"]), fromStockUnitRate, fromBaseUnitFullName, fromStockUnitFullName);
                }
                // Formatted to 4 places for display only; the raw decimals were already copied
                // into the sum columns, so totals are not affected.
                dr["jj"] = AppUtils.FormatNumberZeroQty(dr["borrowqty"],4);
                dr["jc"] = AppUtils.FormatNumberZeroQty(dr["lendqty"],4);
                dr["sjczkc"] = AppUtils.FormatNumberZeroQty(dr["sjczqty"],4);
                dr["wtwjs"] = AppUtils.FormatNumberZeroQty(dr["wnqty"],4);
                dr["stwjs"] = AppUtils.FormatNumberZeroQty(dr["snqty"],4);
                dr["sjyykc"] = AppUtils.FormatNumberZeroQty(dr["sjyyqty"],4);
            }
            return dt;
        }

        /// <summary>
        /// Sets up the footer totals. Each of the six sum columns is totalled but shown under its
        /// text column, so the footer lines up with the formatted values. qty, total, kqty and nqty
        /// are totalled in their own columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("sumjj").DisplayColumn = "jj";
            items.Add("sumjc").DisplayColumn = "jc";
            items.Add("sumsjczkc").DisplayColumn = "sjczkc";
            items.Add("sumwtwjs").DisplayColumn = "wtwjs";
            items.Add("sumstwjs").DisplayColumn = "stwjs";
            items.Add("sumsjyykc").DisplayColumn = "sjyykc";
            items.Add("total");
            items.Add("kqty");
            items.Add("nqty");
        }
    }
}
