/*
 * Passes the logged-in user's id, and a branch-organisation label when SysData.IfSType is true, to
 * the startup guide page.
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
    public class StartOkGuide13Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UserID"] = UserInfo.UserID;

            Context["stype"] = SysData.IfSType ? "分支机构和" : "";
        }
    }
}
