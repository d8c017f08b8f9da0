/*
 * Passes the "title" page parameter, as given, into the page context for the news search page to
 * render.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_NewsSearchService : PageService
    {
        /**
         * 初始化方法，服务器端页面渲染入口
         */
        public override void Initialize()
        {
            base.Initialize();

            base.Context["title"] = PageParams["title"];
        }

    }
}
