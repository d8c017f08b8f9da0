/*
 * Page service that is open without login and only performs base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NoNeedLogin]
    public class SalePtypeStockQtyInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }

    }
}
