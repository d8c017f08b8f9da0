/*
 * Feeds the single-product sales line statistics. The constructor resets the sort, filter and
 * paging keys. DoQuery turns the four checkbox flags into ints, runs Web_StatTypeLineQuery_CarERP
 * and adds percentage-share and per-unit profit columns. DoAfterJoin marks rows for disabled
 * items. AddSummaryItems picks the totals and reads the inputType, chkPf and chkPe values that
 * DoQuery stored, to decide which extra totals to add.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

[Serializable]
public class QueryPTypeStatLinePagerSource : XWDbPagerDataSource {
    public QueryPTypeStatLinePagerSource(IHashObject pageParams)
        : base(UserInfo.ConnectionString) {
        queryParams = pageParams;

        // These assignments replace whatever the page sent for these keys: sort and filters are
        // cleared, paging starts at page 1 with the user's row count, and unitconvert is fixed at
        // 3.
        queryParams["sortfield"] = "";
        queryParams["sorttype"] = "";
        queryParams["userCode"] = "";
        queryParams["fullName"] = "";
        queryParams["priceMode"] = "0";
        queryParams["atypeid"] = "";
        queryParams["intPageNo"] = "1";
        queryParams["intPageSize"] = UserInfo.UserDeRowCount;
        queryParams["chvOperatorID"] = UserInfo.UserID;
        queryParams["chrFlag"] = "1";
        queryParams["unitconvert"] = 3;
    }

    /// <summary>
    /// Runs on the joined result. For each row whose deleted value is "1", it appends the disabled
    /// marker to typeid_fullname. A null table is skipped.
    /// </summary>
    protected override void DoAfterJoin(DbHelper dbHelper, DataTable table) {
        if (table != null) {
            foreach (DataRow dr in table.Rows) {
                if (dr["deleted"].ToString().ToLower() == "1") {
                    dr["typeid_fullname"] += "(已停用)";
                }
            }
        }
    }

    protected override DataTable DoQuery(DbHelper dbHelper) {
        // A missing flag becomes 0, and present flags are stored back as ints, so the procedure
        // and AddSummaryItems see numbers rather than raw page values.
        queryParams["chkDx"] = queryParams.GetValue<int>("chkDx", 0);
        queryParams["chkXs"] = queryParams.GetValue<int>("chkXs", 0);
        queryParams["chkPf"] = queryParams.GetValue<int>("chkPf", 0);
        queryParams["chkPe"] = queryParams.GetValue<int>("chkPe", 0);

        DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_StatTypeLineQuery_CarERP", queryParams);

        // The four derived columns are added after the procedure returns, so they never come from
        // the database.
        dt.Columns.Add("qty_qz", System.Type.GetType("System.Decimal"));
        dt.Columns.Add("total_qz", System.Type.GetType("System.Decimal"));
        dt.Columns.Add("maoli_qz", System.Type.GetType("System.Decimal"));
        dt.Columns.Add("pjlirun", System.Type.GetType("System.Decimal"));

        //总数量
        decimal sumQty = Convert.ToDecimal(dt.Compute("SUM(sum_qty)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_qty)", "true"));
        //总金额
        decimal sumTotal = Convert.ToDecimal(dt.Compute("SUM(sum_total)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_total)", "true"));
        //总毛利
        decimal sumTotalMaoli = Convert.ToDecimal(dt.Compute("SUM(sum_maoli)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_maoli)", "true"));

        // The three grand totals above treat DBNull, as from an empty result, as 0. That keeps the
        // zero guards below from dividing by zero.
        foreach (DataRow row in dt.Rows)
        {
            // Each share is the row's part of the grand total as a percent. For example, a sum_qty
            // of 5 against a total of 20 gives a qty_qz of 25.
            if (sumQty == 0)
                row["qty_qz"] = 0;
            else
                row["qty_qz"] = Convert.ToDecimal(row["sum_qty"]) / sumQty * 100;

            if (sumTotal == 0)
                row["total_qz"] = 0;
            else
                row["total_qz"] = Convert.ToDecimal(row["sum_total"]) / sumTotal * 100;

            if (sumTotalMaoli == 0)
                row["maoli_qz"] = 0;
            else
                row["maoli_qz"] = Convert.ToDecimal(row["sum_maoli"]) / sumTotalMaoli * 100;

            // The per-unit profit is sum_maoli divided by sum_qty, formatted to four decimals. For
            // example, 30 / 4 gives "7.5000", which the decimal column converts back. A quantity
            // of 0 yields 0.
            if (Convert.ToDecimal(row["sum_qty"]) == 0)
               row["pjlirun"] = 0;
            else
                row["pjlirun"] = (Convert.ToDecimal(row["sum_maoli"]) /Convert.ToDecimal(row["sum_qty"])).ToString("f4");
        }
        return dt;
    }

    public override void AddSummaryItems(SummaryItemCollection items) {
        items.Add("sum_qty");
        items.Add("sum_total");
        items.Add("sum_taxtotal");
        items.Add("sum_costtotal");
        items.Add("zeropriceqty");
        items.Add("taxge");
        items.Add("sum_maoli");
        items.Add("sum_discounttotal");
        items.Add("sharefee");
        
        items.Add("nqty");
        // PriceTotal and AdvantageTotal are summed only when inputType is not "K" and chkPf is 1.
        if (queryParams["inputType"].ToString() != "K" && queryParams["chkPf"].ToString() == "1") {
            items.Add("PriceTotal");
            items.Add("AdvantageTotal");
        }
        // The preference totals are summed only when inputType is not "P" and chkPe is 1.
        if (queryParams["inputType"].ToString() != "P" && queryParams["chkPe"].ToString() == "1") {
            items.Add("preferencemoney");
            items.Add("Sum_PEMaoLi");
        }
    }
}
