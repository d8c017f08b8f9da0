/*
 * Paged data source that lists either common comments or common explanations, ordered by user
 * code, chosen by the "ntype" page parameter.
 */
namespace CarpaServer.QP.Base
{
	using System;
	using System.Data;

	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	[Serializable]
	public class ExpAndCommentDataSource : XWDbPagerDataSource
	{
		public ExpAndCommentDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			// Only the exact value "com" reads comments; any other value reads explanations.
			string sql = queryParams["ntype"].ToString() == "com" ? "SELECT * FROM OftenComment ORDER BY UserCode" : "SELECT * FROM OftenExplain ORDER BY UserCode";
            DataTable dt = AppUtilsFunction.ExecuteSQL(sql);

			return dt;
		}
	}
}
