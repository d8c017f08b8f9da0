/*
 * Registers a page service that needs no login and adds nothing beyond the base initialization.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    [NoNeedLogin]
    public class testService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
