/*
 * Feeds a picker grid that lists base data types and custom product items together in one table,
 * tagging each row with datafrom 0 or 1 to show which source it came from.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
	[Serializable]
	public class Custom_SearchCustomDataSource : XWDbPagerDataSource
	{
		public Custom_SearchCustomDataSource(IHashObject pageParams)
			: base(AppUtils.ConnectionString)
		{
			queryParams = pageParams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			Custom_SearchCustomDataSourceHelper helper = new Custom_SearchCustomDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}

	/// <summary>
	/// 帮助类(处理自定义数据源的全部业务逻辑)
	/// </summary>
	public class Custom_SearchCustomDataSourceHelper
	{
		private DbHelper dbHelper;

		public Custom_SearchCustomDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;

		}

		public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
		{
			string sql = "SELECT _Id as Id,Name as customcode, Name, datafrom=0 FROM xw_SelfDataType " + " WHERE Deleted=0 ";

			DataTable dt = dbHelper.ExecuteSQL(sql);
			sql = "select id as Id ,usercode as customcode,fullname as Name,datafrom=1,referenceidlist from customPtypeItems where isUse=1";
			DataTable dt1 = dbHelper.ExecuteSQL(sql);
			// The result takes dt1's schema, which includes referenceidlist. ImportRow copies the
			// xw_SelfDataType rows by column name, so they follow the custom items with Id,
			// customcode, Name and datafrom filled and referenceidlist left DBNull.
			DataTable dt2 = dt1.Copy();
			foreach (DataRow dr in dt.Rows)
			{
				dt2.ImportRow(dr);
			}
			return dt2;
		}
	}
}
