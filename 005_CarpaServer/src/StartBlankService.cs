/*
 * Login-protected page service that adds nothing to the base page initialization.
 */
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;

namespace CarpaServer
{
    [NeedLogin]
    public class StartBlankService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
