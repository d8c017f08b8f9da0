/*
 * Page service for area editing whose setup is only the base PageService initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class AreaEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
