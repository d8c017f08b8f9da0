/*
 * Builds the paged data source for a detailed purchase summary query. The constructor copies the
 * incoming page parameters into the chv/chr/int-prefixed names the stored procedure expects. It
 * also adds the current user id and page size and blanks the sort and check fields. DoQuery then
 * adds the bill type and runs Web_QueryBuySummaryDetailed with the whole parameter set.
 * AddSummaryItems names the result columns the pager totals.
 */
using System;
using System.Data;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer;

[Serializable()]
public class BuySummmaryDetailedPagerSource : XWDbPagerDataSource
{
    public BuySummmaryDetailedPagerSource(IHashObject pageParams)
        : base(UserInfo.ConnectionString)
    {
        // queryParams refers to the same object as pageParams, so every key written below also
        // appears in the caller's hash object.
        queryParams = pageParams;
        queryParams["chrInputType"] = queryParams["inputType"];
        queryParams["chvStartDate"] = queryParams["startDate"];
        queryParams["chvEndDate"] = queryParams["endDate"];
        queryParams["chvPTypeId"] = queryParams["ptypeid"];
        queryParams["chvBTypeId"] = queryParams["btypeid"];
        queryParams["chvETypeId"] = queryParams["etypeid"];
        queryParams["chvKTypeId"] = queryParams["ktypeid"];
        queryParams["chvATypeId"] = queryParams["atypeid"];
        queryParams["chvOperatorID"] = UserInfo.UserID;
        // A missing comment or zy key is sent as an empty string rather than null.
        queryParams["chvComment"] = queryParams.GetValue<string>("comment", "");
        queryParams["chvZY"] = queryParams.GetValue<string>("zy", "");
        // chkPf is read as a boolean and sent as the string "1" or "0", while chkDx on the next
        // line is passed through unchanged.
        queryParams["chvPF"] = queryParams.GetValue<bool>("chkPf") ? "1" : "0";
        queryParams["chvDX"] = queryParams["chkDx"];
        queryParams["chvDTypeId"] = queryParams["dtypeid"];
        queryParams["chvParentID"] = queryParams["parid"];
        queryParams["intPageSize"] = UserInfo.UserDeRowCount;
        queryParams["sortfield"] = "";
        queryParams["checkCode"] = "";
        queryParams["checkName"] = "";

        // stypeid is set to empty only when absent, so a value supplied by the caller is kept.
        if (!queryParams.ContainsKey("stypeid"))
            queryParams.CheckSetValue("stypeid", "");
    }

    protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
    {
        // The bill type is copied when the query runs, so a billType value changed after
        // construction still reaches the procedure.
        queryParams["chvBilltype"] = queryParams["billType"];
        return AppUtilsFunction.ExecuteProcedure("Web_QueryBuySummaryDetailed", queryParams);
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
        // Nine result columns are registered for summary totals, covering quantities, totals, tax
        // totals and tax.
        items.Add("qty");
        items.Add("sum_total");
        items.Add("sum_taxtotal");
        items.Add("ntotal");
        items.Add("ntaxtotal");
        items.Add("jlqty");
        items.Add("nqty");
        items.Add("tax");
        items.Add("ntax");
    }
}
