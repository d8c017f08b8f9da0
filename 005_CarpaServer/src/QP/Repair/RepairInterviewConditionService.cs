/*
 * Picks the customer-type selector for the repair interview condition page from
 * UserConfig.BtypeAll.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairInterviewConditionService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["typevalue"] = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }
    }
}
