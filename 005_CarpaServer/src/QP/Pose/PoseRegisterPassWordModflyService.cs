/*
 * Login-required page service whose Initialize does nothing beyond the base PageService setup.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.QP.Pose
{
    [NeedLoginAttribute]
    public class PoseRegisterPassWordModflyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
