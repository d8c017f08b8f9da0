/*
 * A login-only frame page whose setup only runs the base initialization and adds nothing to
 * Context.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_PersonalViewFrameService : PageService
    {
        #region PageService 成员

        /// <summary>
        /// 框架页面构造实现函数。
        /// 完成页面的初始化操作。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
    }
}
