/*
 * Serves the fixed assets query page. Its list is a pager source that adds the current operator id
 * to the page parameters and runs Web_AcFixedAssetsQuery.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
	[NeedLogin]
	public class Ac_FixedAssetsQueryService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			Context["list"] = new AcFixedAssetsQuery(PageParams);
		}
	}
	/// <summary>
	/// 固定资产查询
	/// </summary>
	[Serializable()]
	public class AcFixedAssetsQuery : XWDbPagerDataSource
	{
		public AcFixedAssetsQuery(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			queryParams = pageParams;
			// Mutates the shared page parameter object, so the operator id stays in it for later
			// queries.
			queryParams["operatorid"] = UserInfo.UserID;
			
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			// Runs through AppUtilsFunction rather than the supplied dbHelper.
			return AppUtilsFunction.ExecuteProcedure("Web_AcFixedAssetsQuery", queryParams);
		}
	}
}
