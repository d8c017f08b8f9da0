/*
 * Grid filter page service that adds nothing beyond the base page service initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.UI
{
    /// <summary>
    /// 过滤服务。
    /// </summary>
    public class GridFilterExService : PageService
    {
        /// <summary>
        /// 初始化页面服务。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
