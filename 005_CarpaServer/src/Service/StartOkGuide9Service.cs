/*
 * A login-protected page service that adds nothing to the context beyond what base initialization
 * sets.
 */
using Galbenia.Web.Script;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StartOkGuide9Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
