/*
 * Backs a currency selector page that gets its data from the Web_QueryAcCurrency procedure in two
 * ways. On initialization, a pager data source holding the page parameters is placed in the
 * context. The doFilter web method runs the procedure directly, using the caller's filter object
 * as its parameters.
 */
namespace CarpaServer.Common
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    [NeedLogin]
    public class AcCurrencyDSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["pagedata"] = new AcCurrencyDSelectorDataSource(base.PageParams);
        }

        [WebMethod, NeedSyncProxy]
        public DataTable doFilter(IHashObject obj)
        {
            DataTable dataTable;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // The whole filter hash is handed to the procedure as its parameter set.
                dataTable = helper.ExecuteProcedure("Web_QueryAcCurrency", obj);
            }
            return dataTable;
        }

        [Serializable]
        public class AcCurrencyDSelectorDataSource : XWDbPagerDataSource
        {
            public AcCurrencyDSelectorDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Ignores the DbHelper passed in by the pager and runs the procedure through
                // AppUtilsFunction with the stored page parameters.
                return AppUtilsFunction.ExecuteProcedure("Web_QueryAcCurrency", this.queryParams);
            }
        }
    }
}
