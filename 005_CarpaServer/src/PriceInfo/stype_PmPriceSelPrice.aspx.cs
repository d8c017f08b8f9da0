/*
 * Page service for the price selection page; it needs no login and adds nothing to the base
 * initialisation.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceInfo
{
    [NoNeedLogin]
    public class Stype_PmPriceSelPriceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
