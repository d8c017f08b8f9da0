/*
 * Login-required page service whose initialization only runs the base class and adds nothing to
 * the context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class BespokeRepairConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
