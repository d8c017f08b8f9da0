/*
 * Runs only the base page initialisation for this startup guide page and adds no context values.
 */
using System.ServiceProcess;
using System.Management;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Security.Principal;
using System.Net.NetworkInformation;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StartOkGuide16Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
