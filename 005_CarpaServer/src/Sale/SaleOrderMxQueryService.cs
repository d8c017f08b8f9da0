/*
 * Prepares a sales-order query page by registering a paged data processor and setting the fh and
 * wfh labels and a price mask, each chosen by whether the billtype page parameter equals "300".
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleOrderMxQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["SaleOrderMxQueryDataSource"] = new MyXWDbPagerDataProcessor(base.PageParams);

            Context["fh"] = PageParams["billtype"].ToString() == "300" ? "发货" : "收货";
            Context["wfh"] = PageParams["billtype"].ToString() == "300" ? "未发货" : "未收货";

            // For billtype "300" the replacement text is empty; for any other bill type it is
            // "****" unless Limit.LIMIT_CHECKCOSTPRICE is true.
            Context["ReplaceText"] = PageParams["billtype"].ToString() == "300" ? "" : ((Limit.LIMIT_CHECKCOSTPRICE) ? "" : "****");
        }
    }
}
