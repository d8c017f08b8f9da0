/*
 * Login-gated page service that copies the "result" page parameter, or an empty string when it is
 * absent, into the page context for display.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.UI;

namespace CarpaServer.QP.Pose
{
    [NeedLogin()]
    public class PosStockInventoryToBillResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["result"] = PageParams.GetValue<string>("result", "");
        }
    }
}
