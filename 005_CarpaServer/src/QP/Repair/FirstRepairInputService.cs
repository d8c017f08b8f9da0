/*
 * Sets first-repair input page options: the type name follows UserConfig.BtypeAll, and QPVer "4"
 * adds more status choices.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class FirstRepairInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["typename"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
            Context["bxzt"] = AppUtils.QPVer == "4" ? "9=全部,0=正常,1=保险,2=三包,3=返修,4=赠送" : "9=全部,0=正常,1=保险";            
        }
    }
}
