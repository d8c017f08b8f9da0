/*
 * Login-required page that copies the Alert page parameter into the context under the key
 * AlertTitle.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairMaintainAlertInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["AlertTitle"] = PageParams.GetValue<string>("Alert");
        }
    }
}
