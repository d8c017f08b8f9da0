/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the DepYsCxInputService ajax
 * path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class DepYsCxInputServiceProxy : PageServiceProxy
    {
        public DepYsCxInputServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxInputService.ajax")
        {
        }
    }
}
