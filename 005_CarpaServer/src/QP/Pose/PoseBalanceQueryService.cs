/*
 * Page service marked NeedLogin whose setup only runs the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Pose
{
    [NeedLogin()]
    public class PoseBalanceQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
