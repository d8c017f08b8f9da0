/*
 * Initializes the page with the current user's ID and, when SysData.IfSType is set, a fixed text
 * fragment in stype; otherwise stype is empty.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using CarpaServer.Service;

namespace CarpaServer.Service
{

    [NeedLogin]
    public class StartOkGuide12Service : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
            Context["UserID"] = UserInfo.UserID;
            Context["stype"] = SysData.IfSType ? "分支机构和" : "";
        }

       
    }
}
