/*
 * Paged query page for picking bills that runs Qp_Web_QueryPickingBill for the current operator,
 * with saletotal, costtotal and grossprofit as summary fields.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class PickingBillService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "PickingBillDataSource";
            ProcedureName = "Qp_Web_QueryPickingBill";

            QueryParams["OperatorId"] = UserInfo.UserID;
            SummaryFields = "saletotal,costtotal,grossprofit";
        }
    }
}
