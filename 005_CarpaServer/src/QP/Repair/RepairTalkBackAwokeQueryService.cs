/*
 * Open without login; Initialize only tells the page to use rmbtype or rmjtype, according to
 * UserConfig.BtypeAll.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NoNeedLogin]
    public class RepairTalkBackAwokeQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize(); 
            Context["typevalue"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }
    }
}
