/*
 * Configures the generic query page for card type changes: it names the pager data source and
 * procedure, adds the current user as OperatorId, and attaches a processor whose after-join step
 * is empty.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Nvip
{
	/// <summary>
	/// 会员卡种修改查询
	/// </summary>
	[NeedLogin]
	public class QpVipCardTypeChangeQueryService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize();

			base.PagerDataSourceName = "QpVipCardTypeChangeQueryDataSource";
			base.ProcedureName = "Web_QueryQpVipCardTypeChangeQuery";
			QueryParams["OperatorId"] = UserInfo.UserID;
			PagerDataProcessor = new QpVipCardTypeChangeQueryXWDbPagerDataProcessor();
		}
	}
}
