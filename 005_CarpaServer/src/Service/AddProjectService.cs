/*
 * Page service that only passes the incoming page parameters to the page as Context["info"].
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 添加方案方法
    /// </summary>
    public class AddProjectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["info"] = PageParams;
        }
    }
}
