/*
 * Typed, paged grid source that runs FN_UserRange_Query for the etypeID and flag carried in a
 * MultiRangeParam, on a connection string given by the caller.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Service
{
[Serializable]
public class MultiRangeDataSource : XWDbPagerDataSource<MultiRangeParam>
{
    public MultiRangeDataSource(string connectionStr, MultiRangeParam param)
    :base(connectionStr)
    {
        
        queryParams = param;
    }
    
    protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
    {
        dbHelper.AddParameter("@UserID", queryParams.etypeID);
        dbHelper.AddParameter("@Type", queryParams.flag);
        DataTable dt = dbHelper.ExecuteProcedure("FN_UserRange_Query");
        return dt;

    }

}
}
