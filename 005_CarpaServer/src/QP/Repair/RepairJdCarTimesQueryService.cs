/*
 * Configures the generic query page with a data source name, procedure
 * Web_QueryRepairJdCarTimesQuery, summary field times and the current user as OperatorId.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Repair
{
	/// <summary>
	/// 精灵车次查询
	/// </summary>
	[NeedLogin]
	public class RepairJdCarTimesQueryService : XWDbQueryPageService
	{
		public override void Initialize()
		{
			base.Initialize();

			base.PagerDataSourceName = "RepairJdCarTimesQueryDataSource";
			base.ProcedureName = "Web_QueryRepairJdCarTimesQuery";
			base.SummaryFields = "times";
			base.QueryParams["OperatorId"] = UserInfo.UserID;
		}
	}
}
