/*
 * A page service for adding a forum article that needs a login and runs only the base
 * initialization.
 */
using Galbenia.Web.Ajax;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_AddArticleService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
