/*
 * Page service for the PriceProtectCxInput page; it requires login and keeps the base
 * initialization unchanged.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// PriceProtectCxInput 服务端脚本
    /// </summary>
    [NeedLogin]
    public class PriceProtectCxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
