/*
 * A page service that needs no login and adds nothing to the base initialization.
 */
using Galbenia.Web.Ajax;
using System.Web;
using System.Management;
using Galbenia.Common;
using Galbenia.Web.Script;
using System.Net.NetworkInformation;

namespace CarpaServer.Service
{
    [NoNeedLogin]
    public class LocalMachineInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
