/*
 * Loads the account list from the FzGetGroupList procedure, passing the current user and the
 * search filters taken from the query parameters.
 */
namespace CarpaServer.Base
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Galbenia.XiWa.Script;
    using Galbenia.Web.Script;

    [Serializable]
    public class AtypeListPagerSource : XWDbPagerDataSource
    {
        public AtypeListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The command timeout is raised to 2000 for this procedure.
            dbHelper.CommandTimeout = 2000;
            int jmtype = base.queryParams.GetValue<int>("jmtype", 0);
            string branchId = base.queryParams.GetValue<string>("branchid");
            // With jmtype 1, an empty branchid is replaced by 00004 before the call.
            if ((jmtype == 1) && (branchId == "")) branchId = "00004";                
            // The arguments are positional, so their order must match the procedure: the user id
            // comes first and the branch id last.
            DataTable table = dbHelper.ExecuteProcedure("FzGetGroupList", new object[] { AppUtils.UserInfo.UserID, base.queryParams["mode"], base.queryParams["parid"], base.queryParams["fullname"], base.queryParams["usercode"], base.queryParams["stopdate"], base.queryParams["barcode"], base.queryParams["name"], base.queryParams["issuedate"], base.queryParams["searchflag"] ,branchId});
            return table;
        }
    }
}
