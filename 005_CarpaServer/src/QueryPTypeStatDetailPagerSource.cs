/*
 * Pages the results of a type-statistics detail query by handing one shared parameter hash to the
 * Web_StatTypeDetailQuery1 stored procedure. The constructor writes default filter and paging
 * values into that hash. SetQueryParams replaces the two employee filter entries with LIKE
 * conditions built from the typed code and name. DoQuery then runs the procedure with a flag that
 * differs between reporting and paged display. AddSummaryItems names the columns to total, and
 * FormatData blanks amount columns row by row according to bill type.
 */
using CarpaServer;
using System;
using System.Data;

[Serializable]
public class QueryPTypeStatDetailPagerSource : Galbenia.XiWa.Script.XWDbPagerDataSource
{
    public QueryPTypeStatDetailPagerSource(Galbenia.Web.Script.IHashObject pageParams)
        : base(UserInfo.ConnectionString)
    {
        // The hash passed in is kept by reference, so the defaults written below also appear in
        // the caller's object.
        this.queryParams = pageParams;
        this.queryParams["sortfield"] = "";
        this.queryParams["checkCode"] = "";
        this.queryParams["checkName"] = "";
        // A priceMode the caller supplied is kept; only a missing key falls back to "0".
        if (!queryParams.ContainsKey("priceMode"))
            this.queryParams["priceMode"] = "0";
        this.queryParams["atypeid"] = "";
        this.queryParams.CheckSetValue("ptypeid", "");
        this.queryParams.CheckSetValue("btypeid", "00000");
        this.queryParams.CheckSetValue("dealbtypeid", "");
        this.queryParams.CheckSetValue("etypeid", "00001");
        this.queryParams.CheckSetValue("dtypeid", "00000");
        this.queryParams.CheckSetValue("parid", "");
        this.queryParams.CheckSetValue("atypeid", "");
        // Every new source starts on page 1, with its page size taken from the user's default row
        // count.
        this.queryParams["intPageNo"] = "1";
        this.queryParams["intPageSize"] = UserInfo.UserDeRowCount;
        this.queryParams["chvOperatorID"] = UserInfo.UserID;
        this.queryParams["PageNo"] = 1;
        this.queryParams["explain"] = queryParams.GetValue<string>("explain", "");
        this.queryParams["comment"] = queryParams.GetValue<string>("comment", "");
    }

    /// <summary>
    /// The employee filter (FilterTraveler.FilterChecke) sends the code and the name typed; the
    /// procedure splices checkCode and checkName into its statement, so their conditions are built
    /// here from those values.
    /// </summary>
    public override void SetQueryParams(Galbenia.Web.Script.IHashObject queryParams)
    {
        // The base call comes first so that the two conditions written after it are the final
        // values stored under checkCode and checkName.
        base.SetQueryParams(queryParams);
        this.queryParams["checkCode"] = BuyBackDetailBase.LikeCondition("c.UserCode", queryParams.GetValue<string>("checkCode", ""));
        this.queryParams["checkName"] = BuyBackDetailBase.LikeCondition("c.FullName", queryParams.GetValue<string>("checkName", ""));
    }

    protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
    {
        DataTable dataTable;
        // Both branches call the same procedure; only chrFlag changes, "2" when reporting and "1"
        // for paged display.
        if (base.IsReporting)
        {
            this.queryParams["chrFlag"] = "2";
            dataTable = AppUtilsFunction.ExecuteProcedure("Web_StatTypeDetailQuery1", this.queryParams);
        }
        else
        {
            this.queryParams["chrFlag"] = "1";
            dataTable = AppUtilsFunction.ExecuteProcedure("Web_StatTypeDetailQuery1", this.queryParams);
        }
        return dataTable;
    }

    public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
    {
        items.Add("qty");
        items.Add("total");
        items.Add("taxtotal");
        // ntotal is totalled only when the system is not in foreign-currency mode.
        if (!SysData.IsForeignCurrency)
        {
            items.Add("ntotal");
            items.Add("ntaxtotal");
        }
        items.Add("costtotal");
        items.Add("taxge");
        items.Add("maoli");
        items.Add("atotal");
        items.Add("ptotal");
        items.Add("sharefee");
        items.Add("munitqty");
        items.Add("nqty");
        items.Add("ntaxtotal");
    }

    private DataTable FormatData(DataTable table)
    {
        foreach (DataRow row in table.Rows)
        {
            // billtype is compared as a string. Rows of type 148 or 149 lose quantity, price,
            // cost, margin, tax and amount values; 148 also loses ptotal and 149 loses atotal.
            // Rows of any other type keep those values and lose both atotal and ptotal.
            string str = Convert.ToString(row["billtype"]);
            if ((str == "148") || (str == "149"))
            {
                row["qty"] = DBNull.Value;
                row["price"] = DBNull.Value;
                row["costprice"] = DBNull.Value;
                row["maolilu"] = DBNull.Value;
                row["maoli"] = DBNull.Value;
                row["costtotal"] = DBNull.Value;
                row["taxge"] = DBNull.Value;
                row["taxtotal"] = DBNull.Value;
                row["total"] = DBNull.Value;
                if (str == "148")
                {
                    row["ptotal"] = DBNull.Value;
                }
                else
                {
                    row["atotal"] = DBNull.Value;
                }
            }
            else
            {
                row["atotal"] = DBNull.Value;
                row["ptotal"] = DBNull.Value;
            }
        }
        return table;
    }
}
