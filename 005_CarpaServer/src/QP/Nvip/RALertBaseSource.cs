/*
 * Paged data source for the reach-day alert list; it passes the page parameters to a helper that
 * runs the alert procedure.
 */
namespace CarpaServer.QP.Nvip
{
	using System;
	using System.Data;

	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	[Serializable]
	class RALertBaseSource : XWDbPagerDataSource
	{
		public RALertBaseSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;//条件初始化
			// queryParams is the same object as pageParams, so these defaults are written into the
			// caller's page parameters too.
			if (!pageParams.ContainsKey("sortfild")) queryParams["sortfild"] = "";//排序字段为空表示调用储存过程默认
			if (!pageParams.ContainsKey("sorttype")) queryParams["sorttype"] = "";//排序字段为空表示调用储存过程默认
		}

		/// <summary>
		/// 数据读取;对象主要是为了提供DataTable
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <returns></returns>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			RALertDataSourceHelper helper = new RALertDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}

	}//end Class
}
