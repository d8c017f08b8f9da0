/*
 * Supplies paged rows for the purchase-return detail report by running the stored procedure
 * Web_QueryBuyBackDetailBase with the page's parameters, and names the result columns to be
 * totalled. The constructor has to fill queryParams first, because DoQuery hands that same object
 * straight to the procedure.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer;

[Serializable]
public class BuyBackDetailBase : XWDbPagerDataSource
{
    public BuyBackDetailBase(IHashObject pageParams)
        : base(UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
        this.queryParams["OperatorID"] = UserInfo.UserID;
        // The sort field and the check filters are cleared every time the object is built, while
        // the type ids below go through CheckSetValue with defaults instead of being overwritten.
        this.queryParams["sortfield"] = "";
        this.queryParams["checkCode"] = "";
        this.queryParams["checkName"] = "";
        this.queryParams.CheckSetValue("ptypeid", "");
        this.queryParams.CheckSetValue("btypeid", "00000");
        this.queryParams.CheckSetValue("etypeid", "00001");
        this.queryParams.CheckSetValue("dtypeid", "00000");
        this.queryParams.CheckSetValue("parid", "");
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        return AppUtilsFunction.ExecuteProcedure("Web_QueryBuyBackDetailBase", this.queryParams);
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
        // Each name is a result column of the procedure that is summed in the summary row, so a
        // renamed procedure column has to be renamed here as well.
        items.Add("qty");
        items.Add("costtotal");
        items.Add("taxtotal");
        items.Add("taxge");
        items.Add("sharefee");
        items.Add("nqty");
        items.Add("ncosttotal");
        items.Add("ntaxtotal");
        items.Add("ntaxge");
        items.Add("jlqty");
    }

}
