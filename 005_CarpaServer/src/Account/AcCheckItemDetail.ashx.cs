/*
 * Serves a login-protected, paged query for item check detail rows. Initialize builds a data
 * source from the page parameters and stores it in the page context. The data source's DoQuery
 * runs one stored procedure, with those page parameters as its whole input.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AcCheckItemsDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["AcCheckItemsDetailDataSource"] = new AcCheckItemsDetailDataSource(PageParams);

        }

    }

    [Serializable]
    public class AcCheckItemsDetailDataSource : XWDbPagerDataSource
    {
        public AcCheckItemsDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters are kept as they are and become the procedure arguments on every
            // query.
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The procedure runs through AppUtilsFunction, not through the dbHelper argument.
            System.Data.DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryAcCheckItmes_Mx", queryParams);
            return dt;
        }
    }
}
