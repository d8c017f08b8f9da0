/*
 * Page service whose only behavior is base initialization, for logged-in users only.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Carpa;

namespace CarpaServer.Crm
{
    [NeedLogin]
    public class ScheduleCenterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
