/*
 * Backs a month-by-month statistics list for a product class, for either sales or purchases. The
 * page service sets the heading, using all products for an empty or 00000 parent, and hands the
 * page parameters to QueryStatMonthPagerSource. DoQuery picks a stored procedure from the flag
 * parameter and keeps an unformatted copy in dtcol. It then formats the result with FormatData and
 * deletes the quantity or amount row the operator may not see. ExpandColumn later builds the month
 * columns from dtcol, so DoQuery must have run first on the same instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Service;
using CarpaServer.Account;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class StatTypeMonthWaveListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid", String.Empty);
            Context["fullName"] = (parid == "00000" || parid == "") ? "全部商品" : 
                                                                      AppUtils.GetBaseFullName("ptype", parid);
            Context["DataSource"] = new QueryStatMonthPagerSource(PageParams);
        }
    }
}

/// <summary>
/// The two tables are NonSerialized, so after the source is serialized and restored they are null
/// until DoQuery runs again.
/// </summary>
[Serializable]
public class QueryStatMonthPagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
{
    [NonSerialized]
    DataTable dt;
    [NonSerialized]
    DataTable dtcol;
    /// <summary>
    /// Column where the sales month columns begin. ExpandColumn sets it to 3 on the purchase path,
    /// and that value stays in the field for later calls on the same instance.
    /// </summary>
    int cCustomerColumnStartIndex = 15;

    public QueryStatMonthPagerSource(IHashObject pageParams)
        : base(CarpaServer.UserInfo.ConnectionString)
    {
        // queryParams refers to the page parameter hash itself, so the defaults and the operator
        // ID added here also appear in that hash.
        queryParams = pageParams;
        queryParams.CheckSetValue("comment", "");
        queryParams.CheckSetValue("zy", "");
        queryParams["chvOperatorID"] = UserInfo.UserID;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        using (AppUtils.CreateDbHelper())
        {
            // Any flag other than sale, including an empty one, runs the purchase procedure.
            if (queryParams["flag"].ToString() == "sale")
            {
                 dt = AppUtilsFunction.ExecuteProcedure("Web_StatTypeMonthWaveQuery", queryParams);
            }
            else {
                 dt = AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeBuyMonthProc", queryParams);
            }
           
            // The copy is taken before FormatData, so it keeps the sales caption row and the
            // original second column name. FormatData removes or renames both in dt, and
            // ExpandColumn still needs them.
            dtcol = dt.Copy();
            dt = FormatData(dt);
            
            // Bill authority is checked against saleOrder or buyOrder, following the same flag as
            // the procedure choice.
            CarpaServer.Service.OperatorBillAuthority op =null;
            if (queryParams.GetValue<string>("flag").ToString()=="sale") {
                 op = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "saleOrder");
            }else{
                 op = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, "buyOrder");
            }
            // Delete only marks rows, so for sales the caption row deleted by FormatData still
            // occupies index 0 and the data rows start after it. After FormatData, the table is
            // assumed to have at least two data rows.
            int first = queryParams["flag"].ToString() == "sale" ? 1 : 0;
            // The amount row sits right after the quantity row and is removed first. That way the
            // quantity index still names the same row, whichever way Delete treats it.
            if (!op.CanShow("sum_total")) dt.Rows[first + 1].Delete();
            if (!op.CanShow("sum_qty")) dt.Rows[first].Delete();
            return dt;
        }
    }

    #region IPagerDataColumnExpand 成员

    /// <summary>
    /// Captions and data fields are added in pairs, so the nth caption labels the nth field. On the
    /// sales path, from column 15 on, the caption is the text in the copy's first row under that
    /// column. The field is total plus the column name without its first seven characters, so a
    /// name with 5 after its first seven characters feeds total5. Columns whose first-row text is
    /// null or empty are skipped.
    /// </summary>
    public void ExpandColumn(ColumnExpandInfo info)
    {
        DataTable dt;
        dt = dtcol;
        info.Name = "Month";
        int qty = 1;

       // On the sales path this first row of the unformatted copy is the caption row that
       // FormatData deletes from dt.
       DataRow dr = dt.Rows[0];  
        if (dr == null)
            return;
        if (queryParams["flag"].ToString() == "sale")
        {
            for (int i = cCustomerColumnStartIndex; i < dt.Columns.Count; i++)
            {
                string header = dt.Columns[i].ColumnName;

                header = dr[header] as string;

                if (!String.IsNullOrEmpty(header))
                {
                    info.Captions.Add(header);
                    info.DataFields.Add("total" + dt.Columns[i].ColumnName.Substring(7));
                    qty++;
                }
            }
        }
        else {
            // From the fourth column on, each purchase column header serves as both the caption
            // and the data field.
            cCustomerColumnStartIndex = 3;
            for (int i = cCustomerColumnStartIndex; i < dt.Columns.Count; i++)
            {
                string header = dt.Columns[i].ColumnName;

                if (!String.IsNullOrEmpty(header))
                {
                    info.Captions.Add(header);
                    info.DataFields.Add(header);
                    qty++;
                }
            }
        }
        
 
    }

    #endregion

    /// <summary>
    /// Rewrites cell text in place and returns the same table. Sales rows titled qty get total1 to
    /// total13 with four decimals and the title 销售数量; rows titled total get two decimals and the
    /// title 销售金额; other rows keep their values. Purchase rows are matched by the 项目 column.
    /// Quantity rows get four decimals, and amount rows get two decimals, or **** in every cell
    /// when the user may not check cost price.
    /// </summary>
    private DataTable FormatData(DataTable table)
    {

        DataColumn column;
        foreach (DataRow row in table.Rows)
        {
            if (queryParams["flag"].ToString() == "sale")
            {
                if (row["title"].ToString().ToLower() == "qty")
                {
                    // Quantities go through FormatNumberZeroQty with four places, while the amount
                    // branch below uses FormatNumberZero with two.
                    row["total1"] = AppUtils.FormatNumberZeroQty(row["total1"].ToString(), 4);
                    row["total2"] = AppUtils.FormatNumberZeroQty(row["total2"].ToString(), 4);
                    row["total3"] = AppUtils.FormatNumberZeroQty(row["total3"].ToString(), 4);
                    row["total4"] = AppUtils.FormatNumberZeroQty(row["total4"].ToString(), 4);
                    row["total5"] = AppUtils.FormatNumberZeroQty(row["total5"].ToString(), 4);
                    row["total6"] = AppUtils.FormatNumberZeroQty(row["total6"].ToString(), 4);
                    row["total7"] = AppUtils.FormatNumberZeroQty(row["total7"].ToString(), 4);
                    row["total8"] = AppUtils.FormatNumberZeroQty(row["total8"].ToString(), 4);
                    row["total9"] = AppUtils.FormatNumberZeroQty(row["total9"].ToString(), 4);
                    row["total10"] = AppUtils.FormatNumberZeroQty(row["total10"].ToString(), 4);
                    row["total11"] = AppUtils.FormatNumberZeroQty(row["total11"].ToString(), 4);
                    row["total12"] = AppUtils.FormatNumberZeroQty(row["total12"].ToString(), 4);
                    row["total13"] = AppUtils.FormatNumberZeroQty(row["total13"].ToString(), 4);
                }
                else if (row["title"].ToString().ToLower() == "total")
                {
                    row["total1"] = AppUtils.FormatNumberZero(row["total1"].ToString(), 2);
                    row["total2"] = AppUtils.FormatNumberZero(row["total2"].ToString(), 2);
                    row["total3"] = AppUtils.FormatNumberZero(row["total3"].ToString(), 2);
                    row["total4"] = AppUtils.FormatNumberZero(row["total4"].ToString(), 2);
                    row["total5"] = AppUtils.FormatNumberZero(row["total5"].ToString(), 2);
                    row["total6"] = AppUtils.FormatNumberZero(row["total6"].ToString(), 2);
                    row["total7"] = AppUtils.FormatNumberZero(row["total7"].ToString(), 2);
                    row["total8"] = AppUtils.FormatNumberZero(row["total8"].ToString(), 2);
                    row["total9"] = AppUtils.FormatNumberZero(row["total9"].ToString(), 2);
                    row["total10"] = AppUtils.FormatNumberZero(row["total10"].ToString(), 2);
                    row["total11"] = AppUtils.FormatNumberZero(row["total11"].ToString(), 2);
                    row["total12"] = AppUtils.FormatNumberZero(row["total12"].ToString(), 2);
                    row["total13"] = AppUtils.FormatNumberZero(row["total13"].ToString(), 2);
                }
                if (row["title"].ToString().ToLower() == "qty")
                {
                    row["title"] = "销售数量";
                }
                else if (row["title"].ToString().ToLower() == "total")
                {
                    row["title"] = "销售金额";
                }
            }
            else
            {
                if (row["项目"].ToString() == "采购金额")
                {
                    if (!Limit.LIMIT_CHECKCOSTPRICE)
                    {
                        foreach (DataColumn item in table.Columns)
                        {
                            column = (DataColumn)item;
                            // The no and 项目 cells are skipped so the row keeps its number and
                            // label.
                            if (column.ColumnName == "no" || column.ColumnName.ToLower() == "项目")
                                continue;
                            row[column.ColumnName] = "****";
                        }
                    }
                    else {
                        foreach (DataColumn item in table.Columns)
                        {
                            column = (DataColumn)item;
                            if (column.ColumnName.ToLower() == "no" || column.ColumnName.ToLower() == "项目")
                                continue;
                            row[column.ColumnName] = AppUtils.FormatNumberZero(row[column.ColumnName].ToString(), 2);
                        }
                    }
                }
                if (row["项目"].ToString() == "采购数量")
                {
                    foreach (DataColumn item in table.Columns)
                    {
                        column = (DataColumn)item;
                        if (column.ColumnName.ToLower() == "no" || column.ColumnName.ToLower() == "项目")
                            continue;
                        row[column.ColumnName] = AppUtils.FormatNumberZeroQty(row[column.ColumnName].ToString(), 4);
                    }
                }
            }
           
        }
        if (queryParams["flag"].ToString() == "sale")
        {
             // The sales caption row is deleted after the loop, which is why DoQuery offsets the
             // row indices by one for sales.
             table.Rows[0].Delete();
        }
        else {
            // Purchase output has its second column renamed title, the column name the sales rows
            // carry.
            table.Columns[1].ColumnName="title";
        }
        
        return table;
    }
}
