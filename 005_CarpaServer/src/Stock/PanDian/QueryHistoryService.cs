/*
 * Page setup for the stocktake history page: base initialization, then the digit settings are
 * loaded into the page context.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock.PanDian
{
    public class QueryHistoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(Context);
        }
    }
}
