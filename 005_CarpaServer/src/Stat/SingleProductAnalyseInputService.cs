/*
 * Page service for the single-product analysis input page; it requires a login and only runs base
 * initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stat
{
    [NeedLogin]//调用脚本，需要在登陆状态。
    public class SingleProductAnalyseInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
