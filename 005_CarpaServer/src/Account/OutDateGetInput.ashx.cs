/*
 * Gives a logged-in page the base initialization only, adding nothing to its context.
 */
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class OutDateGetInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
