using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using CarpaServer.Common;

namespace CarpaServer.Service
{
    /// <summary>
    /// 说明  启用向导 单位资料设置
    /// </summary>
    [NeedLogin]
    public class StartOkGuide2Service : PageService
    {
        /// <summary>
        /// 说明  初始化
        /// </summary>
        public override void Initialize()
        {
            // No extra context is loaded; the page relies on the base setup only.
            base.Initialize();
        }
    }
}
