/*
 * Page service for logged-in users whose setup adds nothing beyond the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StartOkGuide1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
