/*
 * Configures a query page that runs Web_QueryArApBaseDetail through the named pager data source,
 * sums total and ntotal, and passes the logged-in user id as OperatorId.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class ArApBaseDetailService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "ArApBaseDetailDataSource";
            ProcedureName = "Web_QueryArApBaseDetail";
            SummaryFields = "total, ntotal";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
        }
    }
}
