/*
 * Lists membership cards for a grid through the FN_FZGetMakeCardInfo procedure, filtered by date
 * range, card number range, card type, state and branch.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


[Serializable]
public class MakeCardPagerSource : XWDbPagerDataSource
{
    public MakeCardPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString)
    {
        this.queryParams = pageParams;
        // Dates passed in by the page are kept; if one is missing it defaults to the system start
        // date or the current date.
        this.queryParams["startdate"] = this.queryParams.ContainsKey("startdate") ? this.queryParams["startdate"] : CarpaServer.AppUtils.CheckSysStartDate();
        this.queryParams["enddate"] = this.queryParams.ContainsKey("enddate") ? this.queryParams["enddate"] : CarpaServer.AppUtils.GetCruDate();
        // The remaining filters are reset to empty on each construction, even if the page supplied
        // them.
        this.queryParams["mincardno"] = "";
        this.queryParams["maxcardno"] = "";
        this.queryParams["vipcardtypeid"] = "";
        this.queryParams["state"] = "";
        this.queryParams["BCtypeid"] = "";
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        // Each filter is read from queryParams when the query runs, so any change made to the
        // shared parameters after construction reaches the procedure.
        dbHelper.AddParameter("@BeginDate", this.queryParams["startdate"]);
        dbHelper.AddParameter("@EndDate", this.queryParams["enddate"]);
        dbHelper.AddParameter("@MinCardNo", this.queryParams["mincardno"]);
        dbHelper.AddParameter("@MaxCardNo", this.queryParams["maxcardno"]);
        dbHelper.AddParameter("@Typeid", this.queryParams["vipcardtypeid"]);
        dbHelper.AddParameter("@State", this.queryParams["state"]);
        dbHelper.AddParameter("@BranchId", this.queryParams["BCtypeid"]);
        return dbHelper.ExecuteProcedure("FN_FZGetMakeCardInfo");
    }
}
