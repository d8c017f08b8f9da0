using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    /// <summary>
    /// The page service of the client's BuyRequestStateInput page.
    /// </summary>
    public class BuyRequestStateInputServiceProxy : PageServiceProxy
    {
        public BuyRequestStateInputServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.BuyRequestStateInputService.ajax")
        {
        }
    }
}
