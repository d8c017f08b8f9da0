/*
 * Serves a login-only page whose setup is only the base initialization.
 */
using System.Web.Security;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxfjService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
