/*
 * Login-protected query page that only configures its base class: after base setup it names the
 * data source and the Qp_Web_QueryStopItems procedure and adds the current operator to
 * QueryParams.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
	/// <summary>
	/// StopItemsQueryService 的摘要说明
	/// </summary>
    [NeedLogin]
    public class StopItemsQueryService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize();
            base.PagerDataSourceName = "StopItemsQueryDataSource";
            base.ProcedureName = "Qp_Web_QueryStopItems";
            QueryParams["OperatorId"] = UserInfo.UserID;
		}
	}
}
