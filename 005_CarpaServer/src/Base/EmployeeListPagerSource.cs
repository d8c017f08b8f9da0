/*
 * Supplies paged employee list data by running the FzGetGroupList procedure with the current
 * user's ID and the page parameters captured at construction.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [Serializable()]
    public class EmployeeListPagerSource :XWDbPagerDataSource
    {
        public EmployeeListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Kept as queryParams so DoQuery can read the search values on each page request.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            
            // Values are passed by position, so their order must match the procedure's parameter
            // order.
            var result = dbHelper.ExecuteProcedure("FzGetGroupList",
                AppUtils.UserInfo.UserID,
                queryParams["mode"],
                queryParams["parid"],
                queryParams["fullname"],
                queryParams["usercode"],
                queryParams["stopdate"],
                queryParams["barcode"],
                queryParams["name"],
                queryParams["issuedate"],
                queryParams["searchflag"],
                queryParams["branchid"]
                );
            
            return result;       
        }
    }
}
