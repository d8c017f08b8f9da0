/*
 * A page service with no web methods of its own; NoNeedLogin lets it open without logging in.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Test
{
    [NoNeedLogin]
    public class TestClockService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
