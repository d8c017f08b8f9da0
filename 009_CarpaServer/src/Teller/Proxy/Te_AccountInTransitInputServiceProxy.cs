/*
 * Binds the base page proxy to the Te_AccountInTransitInputService path and declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public class Te_AccountInTransitInputServiceProxy : PageServiceProxy
    {
        public Te_AccountInTransitInputServiceProxy()
            : base("CarpaServer/CarpaServer.Teller.Te_AccountInTransitInputService.ajax")
        {
        }
    }
}
