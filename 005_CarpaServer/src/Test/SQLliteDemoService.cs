/*
 * A page open without login whose setup does nothing beyond the base page initialization.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Test
{
    [NoNeedLogin]
    
    public class SQLliteDemoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }

    }
}
