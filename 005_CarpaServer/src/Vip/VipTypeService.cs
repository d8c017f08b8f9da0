/*
 * Page service for VIP types whose initialization only runs the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;

namespace CarpaServer.Vip
{
    public class VipTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
