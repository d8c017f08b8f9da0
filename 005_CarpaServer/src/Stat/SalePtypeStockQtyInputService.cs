using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Carpa.Utility;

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
