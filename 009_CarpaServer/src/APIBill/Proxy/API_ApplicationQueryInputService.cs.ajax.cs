/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * API_ApplicationQueryInputService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.APIBill.Proxy
{
    public class API_ApplicationQueryInputServiceProxy : PageServiceProxy
    {
        public API_ApplicationQueryInputServiceProxy() : base("CarpaServer/CarpaServer.APIBill.API_ApplicationQueryInputService.ajax")
        {
        }
    }
}
