/*
 * Supplies the sales analysis grid. The data source keeps the page parameters, and on each query
 * it hands the framework's DbHelper to a new helper that runs the stored procedure.
 */
namespace CarpaServer.SaleSystem
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Linq.Expressions;
    using Aspose.Excel;
    using Galbenia.XiWa;

    [Serializable]
    [DelayQuery]
    public class UQryOneWareAnalyDataSource : XWDbPagerDataSource
    {
        public UQryOneWareAnalyDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // These parameters are the input for every later query.
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryOneWareAnalyDataSourceHelper helper = new UQryOneWareAnalyDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }
}
