/*
 * Page service for the POS stock inventory query page; it requires login and keeps the base
 * initialisation.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.QP.Pose
{
    [NeedLogin]
    public class PosStockInventoryQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
