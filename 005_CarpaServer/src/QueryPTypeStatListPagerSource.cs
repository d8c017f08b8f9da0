/*
 * Serves a paged product sales statistics report. The constructor writes fixed paging, operator
 * and unit settings into the caller's parameter object. DoQuery turns inputType into a report ID,
 * tries the report-switch path and falls back to a direct call of Web_StatTypeQuery_CarERP, then
 * adds share and average-profit columns to the result. DoAfterJoin relabels the "00000" total row
 * and tags stopped items. AddSummaryItems picks the columns to total, adding some only for certain
 * inputType and checkbox values.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;
using System;
using CarpaServer;
using CarpaServer.Help;

[Serializable]
public class QueryPTypeStatListPagerSource:XWDbPagerDataSource
{
    public QueryPTypeStatListPagerSource(IHashObject pageParams)
        :base(UserInfo.ConnectionString)
    {
        // queryParams is the object the caller passed in, so these assignments overwrite any page
        // number, page size, operator or flag it already held.
        queryParams = pageParams;
        queryParams["intPageNo"] = "1";
        queryParams["intPageSize"] = UserInfo.UserDeRowCount;
        queryParams["chvOperatorID"] = UserInfo.UserID;
        queryParams["chrFlag"] = "1";
        queryParams["unitconvert"] = 3;
    }


    protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
    {
        if (table != null)
        {
            foreach (DataRow row in table.Rows)
            {
                // The "00000" row gets the all-regions label in both code and name. Only other
                // rows are checked for the deleted flag, so this row never gets the stopped
                // suffix.
                if (row["typeid"].ToString().ToLower() == "00000")
                {
                    row["usercode"] = "全部地区";
                    row["fullname"] = "全部地区";
                }
                else
                {
                    if (row["deleted"].ToString().ToLower() == "1")
                    {
                        DataRow row1 = row;
                        row1["typeid_fullname"] = row1["typeid_fullname"] + "(已停用)";
                    }
                }
            }
        }
    }
    /// <summary>
    /// 筛选商品销售统计，该方法调用存储过程Web_StatPTypeList.查询出商品销售统计。
    /// </summary>
    /// <returns></returns>
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        // Rewrites each checkbox flag as an int, with 0 as the fallback, before the whole
        // dictionary is passed to the procedure.
        queryParams["chkDx"] = queryParams.GetValue<int>("chkDx", 0);
        queryParams["chkXs"] = queryParams.GetValue<int>("chkXs", 0);
        queryParams["chkPf"] =  queryParams.GetValue<int>("chkPf", 0);
        queryParams["chkPe"] = queryParams.GetValue<int>("chkPe", 0);

        #region 报表分析优化
        string reportID = string.Empty;
        // Any inputType other than P, B, E, K or A leaves reportID empty, and that empty ID is
        // still handed to ReportSwitchHelper.Switch.
        switch (queryParams.GetValue<string>("inputType"))
        {
            case "P":
                reportID = "S01004";
                break;
            case "B":
                reportID = "S01005";
                break;
            case "E":
                reportID = "S01006";
                break;
            case "K":
                reportID = "S01007";
                break;
            case "A":
                reportID = "S01008";
                break;
        }
        #region 报表分析
        // Set when the switch is off or when the switch path throws; the exception itself is
        // dropped.
        bool reportfalse = false;
        DataTable dt = null;
        try
        {
            if (ReportSwitchHelper.Switch(reportID))
                dt = GetDataTable(ReportSwitchHelper.Exec(reportID, "Web_StatTypeQuery_CarERP", queryParams));
            else
                reportfalse = true;
        }
        catch
        {
            reportfalse = true;
        }

        // The direct call also runs when the switch path returned null. A failure here is not
        // caught.
        if (reportfalse || dt == null)
            dt = GetDataTable(AppUtilsFunction.ExecuteProcedure("Web_StatTypeQuery_CarERP", queryParams));
        // GetDataTable has already added UnitSum on either path. These four columns are added
        // after it and filled in the loop below.
        dt.Columns.Add("qty_qz",typeof(decimal));//数量权重
        dt.Columns.Add("total_qz", typeof(decimal));//金额权重
        dt.Columns.Add("maoli_qz", typeof(decimal));//利润权重
        dt.Columns.Add("pjlirun", typeof(decimal));//平均利润
        // SUM over an empty table or an all-null column yields DBNull, which is mapped to 0 so the
        // zero checks below skip the division.
        decimal qty = Convert.ToDecimal(dt.Compute("SUM(sum_qty)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_qty)", "true"));
        decimal total = Convert.ToDecimal(dt.Compute("SUM(sum_total)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_total)", "true"));
        decimal maoli = Convert.ToDecimal(dt.Compute("SUM(sum_maoli)", "true") == DBNull.Value ? 0 : dt.Compute("SUM(sum_maoli)", "true"));
        foreach (DataRow row in dt.Rows)
        {
            // Each share is the row's part of the column total in percent. For example, sum_qty 30
            // out of a total of 120 gives 30 / 120 * 100 = 25.
            if (qty == 0)
                row["qty_qz"] = 0;
            else
                row["qty_qz"] = Convert.ToDecimal(row["sum_qty"]) / qty * 100;
            if (total == 0)
                row["total_qz"] = 0;
            else
                row["total_qz"] = Convert.ToDecimal(row["sum_total"]) / total * 100;
            if (maoli == 0)
                row["maoli_qz"] = 0;
            else
                row["maoli_qz"] = Convert.ToDecimal(row["sum_maoli"]) / maoli * 100;
            // Average profit per unit is formatted to four decimals and converted back by the
            // decimal column. For example, sum_maoli 10 over sum_qty 3 stores 3.3333, and a zero
            // quantity stores 0.
            if (Convert.ToDecimal(row["sum_qty"]) == 0)
                row["pjlirun"] = 0;
            else
                row["pjlirun"] = (Convert.ToDecimal(row["sum_maoli"]) / Convert.ToDecimal(row["sum_qty"])).ToString("f4");
        }
        return dt;

        #endregion
        #endregion
    }

    /// <summary>
    /// 添加统计项,进行AjaxPro查询统计时，必须重写此方法，把查询后需要统计的字段加进去。
    /// </summary>
    /// <param name="items"></param>
    public override void AddSummaryItems(SummaryItemCollection items)
    {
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
        // Price and advantage totals are added only when inputType is not K and chkPf is "1". The
        // int 1 written by DoQuery also matches, since its ToString is "1".
        if (queryParams["inputType"].ToString()!="K" && queryParams["chkPf"].ToString() == "1")
        {
            items.Add("PriceTotal");
            items.Add("AdvantageTotal");
        }
        // Preference columns are added only when inputType is not P and chkPe reads as "1".
        if (queryParams["inputType"].ToString() != "P" && queryParams["chkPe"].ToString() == "1")
        {
            items.Add("preferencemoney");
            items.Add("Sum_PEMaoLi");
        }
        items.Add("usercode", "合计");
    }

    /// <summary>
    /// Adds an empty decimal UnitSum column and returns the same table. A table that already has
    /// UnitSum makes Add throw a DuplicateNameException.
    /// </summary>
    private DataTable GetDataTable(DataTable dt)
    {
        dt.Columns.Add("UnitSum", typeof(decimal));
        return dt;
    }
}
