/*
 * Sets up the insurance-items bill input page after base initialization: btypename becomes
 * "rmbtype" when the user config's BtypeAll is on, and "rmjtype" otherwise.
 */
using CarpaServer.Vch;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class InsuranceItemsBill_InputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            if (UserConfig.BtypeAll)
            {
                Context["btypename"] = "rmbtype";
            }
            else
            {
                Context["btypename"] = "rmjtype";
            }
        }
    }
}
