/*
 * Page service that requires login and only runs the base PageService initialization, adding no
 * context values or web methods.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Net.Sockets;


namespace CarpaServer.Vch
{
    [NeedLogin]
    public class DoProduceModelSelBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
