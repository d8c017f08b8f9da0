/*
 * Sets the stock age analysis input page's end date to the current date from AppUtils.GetCruDate
 * and gives notre a default of 0 in the page parameters.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using Galbenia.XiWa;


namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockAgeAnalyseInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["enddate"] = AppUtils.GetCruDate();
            PageParams.CheckSetValue("notre", 0); ;
        }
    }
}
