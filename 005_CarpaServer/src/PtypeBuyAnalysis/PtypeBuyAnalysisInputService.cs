/*
 * A login-required page service whose initialization does nothing beyond the base page setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PtypeBuyAnalysis
{
    [NeedLogin]
    public class PtypeBuyAnalysisInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
