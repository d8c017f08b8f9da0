/*
 * Page service that requires login and only runs the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]
    public class PTypeSaleDistributingInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
