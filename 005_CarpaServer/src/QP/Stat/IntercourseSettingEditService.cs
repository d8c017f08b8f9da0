/*
 * Passes the page parameters and the branch-mode flag to the edit page; ifbtypeenable is false
 * only when controltype is "Edit".
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class IntercourseSettingEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = PageParams;
            Context["ifstype"] = SysData.IfSType;
            Context["ifbtypeenable"] = (PageParams["controltype"].ToString() == "Edit" ? 0 : 1) != 0;
        }
    }
}   
