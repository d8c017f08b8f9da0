/*
 * Page service for this setup wizard step; it only runs the base initialization and adds nothing
 * to the page Context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Service
{
    /// <summary>
    /// 启用向导第5步、2单位启用
    /// </summary>
    [NeedLogin]
    public class StartOkGuide5Service : PageService
    {
        /// <summary>
        /// 说明  初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
