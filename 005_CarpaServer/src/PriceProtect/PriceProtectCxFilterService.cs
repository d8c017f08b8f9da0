/*
 * Login-protected page service whose Initialize adds nothing beyond the base setup, so no data is
 * placed in Context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// PriceProtectCxFilterService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class PriceProtectCxFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
