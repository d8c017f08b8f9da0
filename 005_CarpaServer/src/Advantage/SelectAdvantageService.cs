/*
 * After base initialization, binds a SelectAdvantageDataSource built from the page parameters to
 * the page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Advantage
{
    [NeedLogin]
    public class SelectAdvantageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //绑定表格
            Context["SelectAdvantageDataSource"] = new SelectAdvantageDataSource(PageParams);
         }
    }
}
