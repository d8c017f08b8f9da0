/*
 * Declares a login-required page service whose setup only runs the base PageService
 * initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class OpeartorTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
