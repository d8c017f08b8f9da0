/*
 * A login-required page service that adds nothing to the base page initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairOperationConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
