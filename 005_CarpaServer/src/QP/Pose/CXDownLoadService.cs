/*
 * A login-required page service whose initialization only runs the base PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class CXDownLoadService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
