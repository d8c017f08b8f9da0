/*
 * Page service that needs no login and only sets Context["showV3"] to true when
 * AppUtils.productName is "V3" or "A8".
 */
using Galbenia.XiWa.Script;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;





namespace CarpaServer.Account
{
    [NoNeedLogin]
    public class CheckeSkBillConfigService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
            Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8");
        }


    }
}
