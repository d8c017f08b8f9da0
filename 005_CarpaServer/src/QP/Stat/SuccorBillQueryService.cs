/*
 * Configures a generic query page to run Web_QuerySuccorBillQuery with the current operator id,
 * feeding SuccorBillQueryDataSource and summing the listed money, hour and total fields.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLoginAttribute]
    public class SuccorBillQueryService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "SuccorBillQueryDataSource";
            ProcedureName = "Web_QuerySuccorBillQuery";
            QueryParams["OperatorId"] = UserInfo.UserID;
            SummaryFields = "totalmoney,totalinmoney,completetotal,losemoneytotal,manhourtotal,ptypetotal,othertotal";
        }
    }
}
