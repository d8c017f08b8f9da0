/*
 * Page service for the product sales analysis input page; it requires login and adds nothing to
 * the base initialisation.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.PtypeSaleAnalysis
{
    [NeedLogin]
    public class PtypeSaleAnalysisInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
