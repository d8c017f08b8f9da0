/*
 * Backs a login-gated currency selector. Initialize puts a pager data source built from the page
 * parameters into Context["pagedata"]. doFilter runs the same Web_QueryAcCurrency procedure
 * directly, using the filter object the client sends.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 币种选择器
    /// </summary>
    [NeedLogin]
    public class AcCurrencySelectorService : PageService
    {
        /// <summary>
        /// 页面的初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // 绑定数据源
            Context["pagedata"] = new AcCurrencySelectorDataSource(PageParams);
        }

        /// <summary>
        /// 查询币种
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public System.Data.DataTable doFilter(IHashObject obj)
        {
            // A helper is opened for each call and is disposed when the using block ends, after
            // the procedure's table has been produced.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteProcedure("Web_QueryAcCurrency", obj);
            }
        }


        /// <summary>
        /// 定义币种数据源
        /// </summary>
        [Serializable]
        public class AcCurrencySelectorDataSource : XWDbPagerDataSource
        {
            /// <summary>
            /// 定义币种数据源
            /// </summary>
            /// <param name="pageParams"></param>
            public AcCurrencySelectorDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                // The page parameters become the procedure arguments for every later page query of
                // this source.
                this.queryParams = pageParams;
            }

            /// <summary>
            /// 调用存储过程，从数据库读取币种的数据
            /// </summary>
            /// <param name="dbHelper"></param>
            /// <returns></returns>
            protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
            {
                // Runs Web_QueryAcCurrency with the stored page parameters through
                // AppUtilsFunction, the same procedure doFilter calls, so both paths return tables
                // of the same shape.
                System.Data.DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryAcCurrency", queryParams);
                return table;
                
            }

        }
    }

}
