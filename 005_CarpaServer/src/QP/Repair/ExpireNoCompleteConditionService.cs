/*
 * Page service for the ExpireNoCompleteCondition page; it requires login and adds nothing to the
 * base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// ExpireNoCompleteCondition 服务端脚本
    /// </summary>
    [NeedLogin]
    public class ExpireNoCompleteConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
