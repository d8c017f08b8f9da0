/*
 * Configures a paged query that runs Web_QueryBtypeBuyBackList with seven summed columns, passes
 * the user id as OperatorId, fixes red to "0", and uses a processor whose after-join step does
 * nothing.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class BtypeBuyBackListService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "BtypeBuyBackListDataSource";
            ProcedureName = "Web_QueryBtypeBuyBackList";
            SummaryFields = "nqty,qty,taxtotal,inqty,backqty,inmoney,backmoney";
            this.QueryParams["OperatorId"] = UserInfo.UserID;
            this.QueryParams["red"] = "0";
            this.PagerDataProcessor = new BtypeBuyBackListXWDbPagerDataProcessor();
        }
    }
}
