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
        this.queryParams["sortfield"] = "";
        this.queryParams["checkCode"] = "";
        this.queryParams["checkName"] = "";
        this.queryParams.CheckSetValue("ptypeid", "");
        this.queryParams.CheckSetValue("btypeid", "00000");
        this.queryParams.CheckSetValue("etypeid", "00001");
        this.queryParams.CheckSetValue("dtypeid", "00000");
        this.queryParams.CheckSetValue("parid", "");
    }

    /// <summary>
    /// The employee filter (FilterTraveler.FilterChecke) sends the code and the name typed; the
    /// procedure splices checkCode and checkName into its statement, so their conditions are built
    /// here from those values.
    /// </summary>
    public override void SetQueryParams(IHashObject queryParams)
    {
        base.SetQueryParams(queryParams);
        this.queryParams["checkCode"] = LikeCondition("c.UserCode", queryParams.GetValue<string>("checkCode", ""));
        this.queryParams["checkName"] = LikeCondition("c.FullName", queryParams.GetValue<string>("checkName", ""));
    }

    /// <summary>
    /// " AND field LIKE '%value%'", the value's quotes doubled and its wildcards taken as text; an
    /// empty value gives no condition.
    /// </summary>
    internal static string LikeCondition(string field, string value)
    {
        if (string.IsNullOrEmpty(value)) return value;
        return " AND " + field + " LIKE '%" + value.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "%'";
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        return AppUtilsFunction.ExecuteProcedure("Web_QueryBuyBackDetailBase", this.queryParams);
    }

    public override void AddSummaryItems(SummaryItemCollection items)
    {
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
