/*
 * Page service for the UFO stype selector page. It requires login and only runs the base page
 * initialization, adding nothing to the context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOStypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

}
