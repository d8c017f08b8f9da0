/*
 * Supplies a paged data source that runs FzGetGroupList with the current user's ID followed by ten
 * values taken from the stored page parameters.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [Serializable]
    public class BtypeSearchPagerSource : XWDbPagerDataSource
    {
        public BtypeSearchPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // The arguments are positional, so their order must match the procedure's parameter
            // list. Values are passed as stored, without ToString or defaults, and the timeout is
            // raised to 2000 before this call.
            DataTable table = dbHelper.ExecuteProcedure("FzGetGroupList",
                                 AppUtils.UserInfo.UserID,
                                 this.queryParams["mode"],
                                 this.queryParams["parid"],
                                 this.queryParams["fullname"],
                                 this.queryParams["usercode"],
                                 this.queryParams["stopdate"],
                                 this.queryParams["barcode"],
                                 this.queryParams["name"],
                                 this.queryParams["issuedate"],
                                 this.queryParams["searchflag"],
                                 this.queryParams["branchid"]
                                 );
            return table;
        }
    }
}
