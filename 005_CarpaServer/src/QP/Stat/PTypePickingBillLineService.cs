/*
 * Configures a paged query page for picking bill lines, totaling only qty and costtotal and
 * passing the current user's ID as OperatorId.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class PTypePickingBillLineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "PTypePickingBillLineDataSource";
            ProcedureName = "Web_QueryPTypePickingBillLine";
            QueryParams["OperatorId"] = UserInfo.UserID;
            SummaryFields = "qty,costtotal";
        }
    }
}
