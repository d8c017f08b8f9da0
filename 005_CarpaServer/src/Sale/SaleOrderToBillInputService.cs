/*
 * A login-required input page service with no setup beyond the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleOrderToBillInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
