/*
 * Prepares an order download page. It puts an obj into the context whose startdate and enddate
 * both hold AppUtils.GetCruDate(), so the default range starts and ends on the same date.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.ShopExchange
{
    public class EshopOrderDownloadService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject obj = new HashObject();
            obj["startdate"] = AppUtils.GetCruDate();
            obj["enddate"] = AppUtils.GetCruDate();
            Context["obj"] = obj;
        }
    }
}
