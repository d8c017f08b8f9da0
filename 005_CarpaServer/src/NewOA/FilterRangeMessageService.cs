/*
 * Page service for filtering the received-messages box; it requires login and only runs base
 * initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// 筛选收文箱 控制器
    /// </summary>
    [NeedLoginAttribute]
    public class FilterRangeMessageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
