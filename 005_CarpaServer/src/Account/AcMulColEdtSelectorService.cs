/*
 * Serves a paged multi-column selector. The pager source keeps the page parameters with the
 * current operator id added, and on each query it picks a stored procedure by the "flag"
 * parameter.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	[NeedLogin()]
	public class AcMulColEdtSelectorService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

			Context["list"] = new AcMulColEdtSelectorServicePagerSource(PageParams);
		}

		[System.Serializable]
		private class AcMulColEdtSelectorServicePagerSource : XWDbPagerDataSource
		{
			public AcMulColEdtSelectorServicePagerSource(IHashObject pageParams)
				: base(UserInfo.ConnectionString)
			{
                // The caller's page parameters are changed in place, so both procedures receive
                // chvOperatorID.
                pageParams["chvOperatorID"] = UserInfo.UserID;
				queryParams = pageParams;
			}

			protected override DataTable DoQuery(DbHelper dbHelper)
			{
				// A flag of "1" runs the account selector. Any other value runs the assist
				// selector.
				if (queryParams["flag"].ToString().Equals("1"))
					return dbHelper.ExecuteProcedure("Web_MulColAccountSelector", queryParams);
				else
					return dbHelper.ExecuteProcedure("Web_MulColAssistSelector", queryParams);
			}
		}
	}
}
