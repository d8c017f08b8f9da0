/*
 * Requires a login and, when the page initializes, stores a SaleCostCxDataSource built from the
 * page parameters in the page context under the key SaleCostCxDataSource.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleCostCxService : PageService
    {


        public override void Initialize()
        {
            base.Initialize();
            Context["SaleCostCxDataSource"] = new SaleCostCxDataSource(base.PageParams);
        }
    }
}
