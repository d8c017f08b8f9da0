/*
 * Login-required page service that, after base initialization, only calls CheckSetValue with 0 on
 * the page parameter notre.
 */
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.Buy
{
    [NeedLogin]
    public class BuyRequestPlanSolveInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
        }
    }
}
