/*
 * Page service for this page that requires login and adds nothing to the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Drawing.Imaging;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class Wx_StockPcService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
