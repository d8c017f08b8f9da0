/*
 * Page service for another step of the opening-account setup wizard; it requires login and only
 * runs the base initialization.
 */
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Service
{
    /// <summary>
    /// 期初建账向导页面服务器端代码
    /// </summary>
    [NeedLogin]
    public class StartOkGuide14Service : PageService
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
		public override void Initialize()
		{
            base.Initialize();

		}
    }
}
