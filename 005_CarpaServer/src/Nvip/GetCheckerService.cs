/*
 * Page service for the GetChecker page; it requires login and adds nothing to the base
 * initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip
{
    /// <summary>
    /// GetChecker 服务端脚本
    /// </summary>
    [NeedLogin]
    public class GetCheckerService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
