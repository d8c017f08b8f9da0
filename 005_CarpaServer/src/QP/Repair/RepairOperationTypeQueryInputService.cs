/*
 * A login-required page service whose initialization performs only the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairOperationTypeQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
