/*
 * Login-required page service that runs only the base initialization and has no methods of its
 * own.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosSaleSerialQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
