/*
 * Configures a paged query page: it names the data source and stored procedure, sets the fields to
 * total, and passes the logged-in user's ID as OperatorId.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class PTypePickingBillDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "PTypePickingBillDetailDataSource";
            ProcedureName = "Web_QueryPTypePickingBillDetail";
            SummaryFields = "qty, costtotal,total,maoli";
            QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
