/*
 * Sets up a login-required paged query over Qp_Web_QueryOtherInorOutBill for the current operator,
 * summing qty and total, with BillType fixed to OUTTYPE and PTypeId preset to 00000.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.OtherInOutBill
{
    [NeedLoginAttribute]
    public class SearchOtherOutBillTreeService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "SerchOtherOutBillTreeDataSource";
             ProcedureName = "Qp_Web_QueryOtherInorOutBill";
             QueryParams["OperatorId"] = UserInfo.UserID;
             SummaryFields = "qty,total";

             QueryParams["BillType"] = "OUTTYPE";
             QueryParams["PTypeId"] = "00000";


        }
    }
}
