/*
 * Lists every non-deleted currency from Ac_Currency in a paged grid; the data source passes its
 * DbHelper to a helper that runs the query.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
	[Serializable]
    public class Currency_SearchDataSource : XWDbPagerDataSource
    {
        public Currency_SearchDataSource(IHashObject pageParams)
			: base(AppUtils.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            Currency_SearchDataSourceHelper helper = new Currency_SearchDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}

	/// <summary>
	/// 帮助类(处理自定义数据源的全部业务逻辑)
	/// </summary>
    public class Currency_SearchDataSourceHelper
	{
		/// <summary>
		/// Borrowed from the pager, so the helper never disposes it.
		/// </summary>
		private DbHelper dbHelper;

        public Currency_SearchDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;

		}

		public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
		{
            // A fixed query that returns all columns of every currency with Deleted=0.
            string sql = "SELECT * FROM Ac_Currency " + " WHERE Deleted=0 ";

			DataTable dt = dbHelper.ExecuteSQL(sql);
            return dt;
		}
	}
}
