/*
 * Page service open without login whose Initialize adds nothing beyond the base PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.Stock
{
     [NoNeedLogin]
    public class AllotDistQueryConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }  
}
