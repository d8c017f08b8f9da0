/*
 * Page service marked NeedLogin that, after base setup, stores "rmbtype" in Context["typename"]
 * when UserConfig.BtypeAll is true and "rmjtype" otherwise.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairOperationConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["typename"] = UserConfig.BtypeAll?"rmbtype":"rmjtype";
        }
    }
}
