/*
 * Runs the QP_Web_ReachDayALert procedure for the current user with the day count and sort
 * settings from the query parameters.
 */
namespace CarpaServer.QP.Nvip
{
	using System.Collections.Generic;
	using System.Data;

	using Galbenia.Web.Script;
	using CarpaServer.QP.Nvip;

	class RALertDataSourceHelper
	{
		private DbHelper dbHelper;

		public RALertDataSourceHelper(DbHelper dbHelper)
		{
			this.dbHelper = dbHelper;
		}

		/// <summary>
		/// 数据读取
		/// </summary>
		/// <param name="queryParams"></param>
		/// <returns></returns>
		public DataTable DoQuery(IDictionary<string, object> queryParams)
		{
			// Arguments are positional and must stay in this order; intday, unlike the two sort
			// keys, gets no default upstream.
			return dbHelper.ExecuteProcedure("QP_Web_ReachDayALert", UserInfo.UserID, queryParams["intday"], queryParams["sortfild"], queryParams["sorttype"]);
		}
	}
}
