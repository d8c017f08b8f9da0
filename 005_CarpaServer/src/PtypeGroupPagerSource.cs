/*
 * Pages the products assigned to one sales group. The constructor keeps the page parameters and
 * sets the group id to 0. DoQuery joins SalabilityPtype with the rows from FN_GetPowerRangePList
 * for the current user and orders them by product id. Two extra name columns are looked up for
 * attribute types 1 and 2.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

[Serializable]
[DelayQuery]
public class PtypeGroupPagerSource : XWDbPagerDataSource
{
    public PtypeGroupPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
       
        // queryParams is the same object as pageParams, so this write also changes the caller's
        // hash and replaces any groupid that was passed in.
        queryParams["groupid"] = 0;//0代表给没分组的分组，传了分组ID就代表给指定的分组
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        dbHelper.AddParameter("UserId", CarpaServer.AppUtils.UserInfo.UserID);
        dbHelper.AddParameter("Groupid", queryParams["groupid"].ToString());
        // Each ISNULL subquery gives '' when a product has no attribute of that type. Each
        // subquery must return at most one row, or SQL Server rejects the scalar subquery at run
        // time.
        var dt = dbHelper.ExecuteSQL(@"Select p.FullName,P.UserCode,P.typeid,g.Groupid,g.GroupName
          ,ISNULL((select b.username from  PtypeAttribute a,AssistAttribute b where b.typeid=1 and a.attributeid=b.attributeid and a.ptypeid=p.typeid),'') as PinPaiName,
          ISNULL((select b.username from  PtypeAttribute a,AssistAttribute b where b.typeid=2 and a.attributeid=b.attributeid and a.ptypeid=p.typeid),'')   as JiJieName  
           from SalabilityPtype g,FN_GetPowerRangePList(@UserId,'') p where P.typeid = g.ptypeid and Groupid = @Groupid order by P.typeid");
        return dt;
    }

    

}
