/*
 * Page service for the store pickup startup guide; it is reachable without login and only runs
 * base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 门店提货版启动向导Service
    /// </summary>
    [NoNeedLogin]
    public class StartOkGuide17Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
