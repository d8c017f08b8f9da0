/*
 * Lists the current project operators as a paged source. The pager wrapper stores the page
 * parameters, and on each query the inner helper runs a fixed select on the pager's DbHelper.
 */
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Service
{
    [Serializable]
    public class OperatorDataSourceHelper : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public OperatorDataSourceHelper(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var tgds = new OperatorListDataSourceHelper(dbHelper);
            return tgds.DoQuery(queryParams);
        }
    }

    public class OperatorListDataSourceHelper
    {
        private DbHelper dbHelper;
        public OperatorListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The right join keeps every ProjOperator row; an operator with no matching Employee
            // gets null fullname and usercode. queryParams is not used.
            string sql = "select operatorid,fullname,usercode from dbo.Employee right join dbo.ProjOperator on typeid = operatorid";

            return dbHelper.ExecuteSQL(sql);
        }
    }
}
