/*
 * Login-protected page that lists VIP card numbers through a paged data source stored in Context
 * as VipCardNumDs, filtered by the page parameters plus the current operator.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Nvip
{
	/// <summary>
	/// VipCardNumService 的摘要说明
	/// </summary>
    [NeedLogin]
    public class VipCardNumService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
            Context["VipCardNumDs"] = new VipCardNumDs(base.PageParams);
		}
	}

    [Serializable]
    public class VipCardNumDs : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public VipCardNumDs(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs through AppUtilsFunction with the whole queryParams object instead of the
            // supplied dbHelper.
            return AppUtilsFunction.ExecuteProcedure("Web_VipCardNum", queryParams);
        }
    }

}
