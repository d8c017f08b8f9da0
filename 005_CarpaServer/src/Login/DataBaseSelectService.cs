/*
 * Page service marked NoNeedLogin whose setup does nothing beyond the base PageService
 * initialization.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Login
{
    [NoNeedLogin]
    public class DataBaseSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
