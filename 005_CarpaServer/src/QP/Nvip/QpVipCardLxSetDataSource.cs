/*
 * Paged data source for VIP card type settings; each query builds a helper around the supplied
 * DbHelper and returns its table with display text columns added.
 */
namespace CarpaServer.QP.Nvip
{
	using System;
	using System.Data;

	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	[Serializable]
	public class QpVipCardLxSetDataSource : XWDbPagerDataSource
	{
		public QpVipCardLxSetDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
		}

		/// <summary>
		/// 数据读取
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <returns></returns>
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			QpVipCardLxSetDataSourceHelper helper = new QpVipCardLxSetDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}
}
