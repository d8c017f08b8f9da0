using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the contact query (Crm/FrmLinkManagerQry).
    /// </summary>
    public class FrmLinkManagerQryServiceProxy : PageServiceProxy
    {
        public FrmLinkManagerQryServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.FrmLinkManagerQryService.ajax")
        {
        }
    }
}
