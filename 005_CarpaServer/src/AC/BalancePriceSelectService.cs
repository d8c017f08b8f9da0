/*
 * Page service marked NeedLogin that adds nothing beyond the base PageService initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    [NeedLogin]
    public class BalancePriceSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
