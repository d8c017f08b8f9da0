/*
 * Sets the page's TypeName to "rmstype" when resel is "2", otherwise "rtstype"; no login is
 * needed.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceInfo
{
    [NoNeedLogin]
    public class Stype_PmPriceInfoInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["TypeName"] = PageParams["resel"].ToString() == "2" ? "rmstype" : "rtstype";
        }
    }
}
