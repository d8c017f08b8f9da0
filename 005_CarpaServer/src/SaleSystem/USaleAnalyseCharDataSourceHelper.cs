/*
 * Runs the FZSaleMonthChar stored procedure for the monthly business-analysis comparison and
 * post-processes its rows. DoQuery fills defaults for four optional keys and binds the filters,
 * including several fixed values. It then passes the result to FormatData. FormatData reformats
 * qty and total decimal cells, replaces blank amounts with 0 and adds four percentage columns.
 * Each of those columns gives a row's share of its column total.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.SaleSystem {
    /// <summary>
    /// 经营分析月份对比
    /// </summary>
    public class USaleAnalyseCharDataSourceHelper {

        /// <summary>
        /// Supplied by the caller and used for parameter binding and the single procedure call.
        /// </summary>
        DbHelper dbHelper;
        public USaleAnalyseCharDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

         /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams) {

            // Defaults are applied only when a key is absent; a key that is present keeps its
            // value. These writes change the caller's parameter object.
            if (!queryParams.ContainsKey("mode")) {
                queryParams["mode"] = "attrib1";
            }
            if (!queryParams.ContainsKey("btypeid")) {
                queryParams["btypeid"] = "";
            }
            if (!queryParams.ContainsKey("etypeid")) {
                queryParams["etypeid"] = "";
            }
            if (!queryParams.ContainsKey("ktypeid")) {
                queryParams["ktypeid"] = "";
            }
            dbHelper.AddParameter("cMode", queryParams["mode"].ToString());
            // lMode, szAtypeId, szInputno, szPeriod, szKtypeIdOut, ifjs and priceMode are fixed
            // here; no query parameter changes them.
            dbHelper.AddParameter("lMode", 0);
            dbHelper.AddParameter("szAtypeId", "0000100001");
            // ptypeid, startdate and enddate get no default, so they must be present and non-null
            // before ToString is called.
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("szBtypeId", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("szInputno", "");
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"].ToString());
            dbHelper.AddParameter("szEndData", queryParams["enddate"].ToString());
            dbHelper.AddParameter("szKtypeIdOut", "");
            dbHelper.AddParameter("ifjs", 1);
            dbHelper.AddParameter("priceMode", "0");
            // Same mapping as the detail query: an empty otypeidN becomes -1 and any other value
            // is passed through; otypeid1 to otypeid8 must all be present.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString().Equals("") ? -1 : (object)queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString().Equals("") ? -1 : (object)queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString().Equals("") ? -1 : (object)queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString().Equals("") ? -1 : (object)queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString().Equals("") ? -1 : (object)queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString().Equals("") ? -1 : (object)queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString().Equals("") ? -1 : (object)queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString().Equals("") ? -1 : (object)queryParams["otypeid8"]);
            //辅助核算类型
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString().Equals("0") ? -1 : (object)queryParams["otypeParentId1"]);
            // As with Assist1TypeID, only the string "0" maps to -1; any other value, including an
            // empty string, is passed unchanged.
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString().Equals("0") ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString().Equals("0") ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString().Equals("0") ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString().Equals("0") ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString().Equals("0") ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString().Equals("0") ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString().Equals("0") ? -1 : queryParams["otypeParentId8"]);
            //部门组
            dbHelper.AddParameter("deptid", "");
            //分店过滤
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // Missing, null or empty opid is sent as "0".
            dbHelper.AddParameter("@OpID", (string.IsNullOrEmpty(queryParams.GetValue<string>("opid"))?"0":queryParams.GetValue<string>("opid", "0")));
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable dt = dbHelper.ExecuteProcedure("FZSaleMonthChar");
            // The raw procedure result is reshaped before the caller sees it.
            return FormatData(dt);
        }
        /// <summary>
        /// Works in place on the procedure's table: it formats cells, adds the qtyBFB, totalBFB,
        /// taxtotalBFB and tax_totalBFB columns and fills each row's percentage of its column sum.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn c in table.Columns)
                {
                    // Only decimal columns whose caption is exactly "qty" or "total" are
                    // reformatted, with 4 and 2 passed to FormatNumberZero respectively; other
                    // columns are left as returned.
                    if (c.DataType == typeof(decimal))
                    {
                        if (c.Caption == "qty")
                        {
                            row[c] = AppUtils.FormatNumberZero(row[c].ToString(), "qty",4);
                        }
                        if (c.Caption == "total")
                        {
                            row[c] = AppUtils.FormatNumberZero(row[c].ToString(), "total",2);
                        }
                    }
                }
            }
            #region//sumqty以及sumtotal求总和
            // Running totals for the four amount columns; they drive the percentage columns added
            // below.
            decimal sumqty = new decimal(0); //数量总和
            decimal sumtotal = new decimal(0); //含税金额总和
            decimal sumtaxtotal = new decimal(0); //未税金额总和
            decimal sumtax_total = new decimal(0); //税额总和
            //计算完显示在哪，列位置
            table.Columns.Add("qtyBFB", typeof(decimal));
            table.Columns.Add("totalBFB", typeof(decimal));
            table.Columns.Add("taxtotalBFB", typeof(decimal));
            table.Columns.Add("tax_totalBFB", typeof(decimal));
            // Blank cells, such as DBNull whose ToString is "", are skipped rather than counted;
            // the table must contain qty, total, taxtotal and tax_total columns.
            foreach (DataRow item in table.Rows)
            {
                if (item["qty"].ToString() != "") sumqty += Convert.ToDecimal(item["qty"]);
                if (item["total"].ToString() != "") sumtotal += Convert.ToDecimal(item["total"]);
                if (item["taxtotal"].ToString() != "") sumtaxtotal += Convert.ToDecimal(item["taxtotal"]);
                if (item["tax_total"].ToString() != "") sumtax_total += Convert.ToDecimal(item["tax_total"]);
            }
            foreach (DataRow item in table.Rows)
            {
                // Blanks become 0 only after summing, so they add nothing to the sums and get a 0
                // percentage.
                if (item["qty"].ToString() == "") item["qty"] = 0;
                if (item["total"].ToString() == "") item["total"] = 0;
                if (item["taxtotal"].ToString() == "") item["taxtotal"] = 0;
                if (item["tax_total"].ToString() == "") item["tax_total"] = 0;
                // Percentage of the column sum: qty 5 in a column summing to 20 gives 5 / 20 * 100
                // = 25. A zero sum gives 0 for every row instead of dividing by zero.
                item["qtyBFB"] = sumqty == 0 ? 0 : Convert.ToDecimal(item["qty"]) / sumqty * 100;
                item["totalBFB"] = sumtotal == 0 ? 0 : Convert.ToDecimal(item["total"]) / sumtotal * 100;
                item["taxtotalBFB"] = sumtaxtotal == 0 ? 0 : Convert.ToDecimal(item["taxtotal"]) / sumtaxtotal * 100;
                item["tax_totalBFB"] = sumtax_total == 0 ? 0 : Convert.ToDecimal(item["tax_total"]) / sumtax_total * 100;
            }
            #endregion
            // The same table instance is returned, now with the four added percentage columns.
            return table;

        }

         
        
    }
}
