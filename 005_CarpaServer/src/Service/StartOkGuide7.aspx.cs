/*
 * Login-gated page service whose initialization runs only the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StartOkGuide7Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
