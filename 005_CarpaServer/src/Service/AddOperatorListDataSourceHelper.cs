/*
 * Lists employees who can still be added as project operators, as a paged source. The pager
 * wrapper keeps the page parameters. When the pager runs its query, it passes its DbHelper to the
 * inner helper, which selects employees that have no row in ProjOperator.
 */
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Service
{
    [Serializable]
    public class AddOperatorDataSourceHelper : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public AddOperatorDataSourceHelper(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Runs once per pager query on the pager's own DbHelper; the helper neither opens nor
        /// disposes the connection.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var tgds = new AddOperatorListDataSourceHelper(dbHelper);
            return tgds.DoQuery(queryParams);
        }
    }

    public class AddOperatorListDataSourceHelper
    {
        private DbHelper dbHelper;
        public AddOperatorListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The query ignores queryParams, so every page sees the same candidate set; the row
            // with typeid '00000' is always excluded.
            string sql = "select typeid,fullname,usercode,namepy from dbo.Employee where typeid <> '00000' and not exists(select 1 from dbo.ProjOperator where operatorid = typeid)";

            return dbHelper.ExecuteSQL(sql);
        }
    }
}
