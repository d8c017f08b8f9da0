/*
 * Backs a paged grid of opening-balance bills by running the stored procedure
 * Web_Bill_BeginningBillQuery with the page's parameters. The filter keys are normalised once,
 * when the object is built, and DoQuery then passes the whole parameter set to the procedure.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Base
{
    [Serializable]
    public class BeginningBillQueryListDataSource : XWDbPagerDataSource
    {
        public BeginningBillQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter object is kept by reference, so the defaults written below also
            // show up in the caller's PageParams.
            this.queryParams = pageParams;
            // Each missing filter becomes an empty string, so the procedure always gets these
            // keys.
            this.queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", "");
            this.queryParams["etypeid"] = queryParams.GetValue<string>("etypeid", "");
            this.queryParams["btypeid"] = queryParams.GetValue<string>("btypeid", "");
            this.queryParams["Beginbilltype"] = queryParams.GetValue<string>("Beginbilltype", "");
            this.queryParams["dealbtypeid"] = queryParams.GetValue<string>("dealbtypeid", "");
            // Always replaced with the logged-in user, so a client-supplied operatorid has no
            // effect.
            this.queryParams["operatorid"] = UserInfo.UserID;

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_Bill_BeginningBillQuery", queryParams);
        }


    }
}
