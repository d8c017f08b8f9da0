/*
 * A login-gated page service that adds nothing beyond the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class StopItemsQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
