/*
 * Pages the line list of accounting items by running Web_QueryAcItemsLineByParid with the page
 * parameters plus the current user's id.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Vch;

/// <summary>
/// Ac_itemsListLine 数据层
/// </summary>
[Serializable]
public class Ac_itemsListLine : XWDbPagerDataSource
{
    public Ac_itemsListLine(Galbenia.Web.Script.IHashObject pageParams)
        : base(CarpaServer.UserInfo.ConnectionString) 
    {
        this.queryParams = pageParams;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        DataTable table =null;
       try
        {
        // queryParams is the very object handed to the constructor, so opertiorid is written onto
        // the caller's parameters. A failure is passed to VchUtils.CheckError with a message
        // asking the user to reopen the page.
        queryParams["opertiorid"] = UserInfo.UserID;
        table = AppUtilsFunction.ExecuteProcedure("Web_QueryAcItemsLineByParid",queryParams); }
        catch
        {
        VchUtils.CheckError(true, "数据异常，请重新打开页面！");
        }
        return table;

    }
}
