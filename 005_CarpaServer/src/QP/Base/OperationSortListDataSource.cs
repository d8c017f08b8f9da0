/*
 * Paged data source listing every operation sort's id, full name and pinyin code in id order.
 */
namespace CarpaServer.QP.Base
{
	using System;
	using System.Data;

	using Galbenia.Web.Script;
	using Galbenia.XiWa.Script;

	[Serializable]
	public class OperationSortListDataSource : XWDbPagerDataSource
	{
		public OperationSortListDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
			// An existing fullname value is kept as it is; the query itself does not read it.
			if (!queryParams.ContainsKey("fullname")) queryParams.Add("fullname","");//初始化一下，否则会报错
		}


		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            DataTable dt = AppUtilsFunction.ExecuteSQL("SELECT id,fullname,pycode FROM QP_OperationSort ORDER BY ID ");
			return dt;
		}
	}
}
