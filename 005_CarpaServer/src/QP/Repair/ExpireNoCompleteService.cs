/*
 * Sets up a paged query page. It names the data source and the stored procedure for expired,
 * uncompleted repairs, and passes the current user's id as OperatorId.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.BillsHelper;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class ExpireNoCompleteService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "ExpireNoCompleteDataSource";
            ProcedureName = "Qp_Web_QueryExpireNoComplete";
           

            QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
