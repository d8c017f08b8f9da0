/*
 * After base initialization, exposes a Bassert00ListPagerSource built from the page parameters as
 * the "list" context entry.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class Js_BassetReportBase00Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new Bassert00ListPagerSource(PageParams);
        }
    }
}
