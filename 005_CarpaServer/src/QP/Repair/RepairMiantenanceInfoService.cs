/*
 * A login-gated page service that puts its own page parameters into the context under the key
 * bill.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairMiantenanceInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["bill"] = base.PageParams;
        }
    }
}
