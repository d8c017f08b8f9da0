/*
 * Configures the base query page with a data-source name, the Web_QueryPTypeGiveList procedure,
 * the qty and costtotal summary fields, and the current user's ID as OperatorId.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.GiveBill
{
    [NeedLogin]
    public class PTypeGiveListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "PTypeGiveListDataSource";
            this.ProcedureName = "Web_QueryPTypeGiveList";
            this.SummaryFields = "qty, costtotal";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
