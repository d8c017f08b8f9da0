/*
 * Runs one of four stock procedures on a DbHelper supplied by GoodsStockDataSource, then adds a
 * percentage column. DoQuery fills a fixed set of named parameters from the page parameters, with
 * every attribute filter at -1. It picks the procedure from two switches: Showzero chooses the
 * zero-including variants, and ishistory "1" chooses the history variants, which also take
 * @DateBegin. GetResultDataTable then turns empty amounts into 0 and computes each row's share of
 * total quantity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存状况表数据源辅助类
    /// </summary>
    public class GoodsStockDataSourceHelper
    {
        /// <summary>
        /// Borrowed from the calling data source; this class neither creates nor disposes it.
        /// </summary>
        private DbHelper dbHelper;
        public GoodsStockDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            int Order = 0;
            // A null ptypeid throws here. An empty value becomes "00000" for @szParID only, while
            // @szPtypeID still receives the original empty string.
            string parId = queryParams["ptypeid"].ToString();
            if (parId == "")
            {
                parId = "00000";
            }
            // @Stop is the inverse of ContainStop, so true gives 0 and false gives 1. The cast
            // throws if the value is not a boolean.
            int isStop = Convert.ToInt32(!(bool)queryParams["ContainStop"]);
            dbHelper.AddParameter("@szParID", parId);
            dbHelper.AddParameter("@szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@szPtypeID", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szktypeid", queryParams["ktypeid"]);
            dbHelper.AddParameter("@attrib1", -1);
            dbHelper.AddParameter("@attrib2", -1);
            dbHelper.AddParameter("@attrib3", -1);
            dbHelper.AddParameter("@attrib4", -1);
            dbHelper.AddParameter("@Main", 1);
            dbHelper.AddParameter("@Join", 0);
            dbHelper.AddParameter("@Substitute", 0);
            dbHelper.AddParameter("@Commission", 0);
            dbHelper.AddParameter("@Order", Order);
            dbHelper.AddParameter("@Stop", isStop);
            dbHelper.AddParameter("@iflist", 0);
            dbHelper.AddParameter("@PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("@attrib5", -1);
            dbHelper.AddParameter("@attrib6", -1);
            dbHelper.AddParameter("@attrib7", -1);
            dbHelper.AddParameter("@attrib8", -1);
            dbHelper.AddParameter("@attribTypeid1", -1);
            dbHelper.AddParameter("@attribTypeid2", -1);
            dbHelper.AddParameter("@attribTypeid3", -1);
            dbHelper.AddParameter("@attribTypeid4", -1);
            dbHelper.AddParameter("@attribTypeid5", -1);
            dbHelper.AddParameter("@attribTypeid6", -1);
            dbHelper.AddParameter("@attribTypeid7", -1);
            dbHelper.AddParameter("@attribTypeid8", -1);

            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@ptypeBarcode", queryParams.GetValue<string>("ptypebar", ""));

            // Showzero must also be a boolean; the cast fails on null or on any other type.
            if ((bool)queryParams["Showzero"])//是否显示零库存
            {
                if (queryParams.GetValue<string>("ishistory", "") == "1")
                {
                    // Without a historydate the history query uses today's server date formatted
                    // as yyyy-MM-dd.
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockDispZeroHis"));
                }
                else
                {
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockDispZero"));
                }
            }
            else
            {
                if (queryParams.GetValue<string>("ishistory", "") == "1")
                {
                    dbHelper.AddParameter("@DateBegin", queryParams.GetValue<string>("historydate", DateTime.Now.ToString("yyyy-MM-dd")));
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStockHis"));
                }
                else
                {
                    return GetResultDataTable(dbHelper.ExecuteProcedure("FzDispGoodsStock"));
                }
            }
        }
        /// <summary>
        /// Adds the decimal column kcbl, holding each row's percentage of total qty rounded to two
        /// places. Quantities 30 and 10 give 75 and 25. The table must already have qty, Total and
        /// RetailTotal columns.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt) //建一个统计百分比的方法
        {
            decimal Sumqty = 0;
            dt.Columns.Add("kcbl", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                // DBNull prints as an empty string, so null cells become 0 here, before
                // Convert.ToDecimal, which would throw on DBNull.
                if (dr["qty"].ToString() == "") dr["qty"] = 0;
                if (dr["Total"].ToString() == "") dr["Total"] = 0;
                Sumqty += Convert.ToDecimal(dr["qty"]);
            }
            // A second pass is needed because every percentage depends on the finished total. A
            // zero total gives 0 for every row instead of dividing by zero.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["RetailTotal"].ToString() == "") dr["RetailTotal"] = 0;
                // Negative quantities count toward the sum, so with mixed signs the shares leave
                // the 0–100 range: 30 and -10 sum to 20 and give 150 and -50.
                dr["kcbl"] = Sumqty == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(dr["qty"]) / Sumqty * 100, 2);
            }
            return dt;
        }

    }
}
