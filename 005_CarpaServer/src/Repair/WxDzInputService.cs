/*
 * Page service for the WxDz input page; it requires a login and only runs base initialization.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Repair
{
    [NeedLogin]//除登陆外的操作均需要登陆
    public class WxDzInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
