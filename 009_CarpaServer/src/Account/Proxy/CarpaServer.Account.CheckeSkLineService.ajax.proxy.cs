/*
 * Binds PageServiceProxy to the CheckeSkLineService ajax path and declares no remote calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class CheckeSkLineServiceProxy : PageServiceProxy
    {
        public CheckeSkLineServiceProxy()
            : base("CarpaServer/CarpaServer.Account.CheckeSkLineService.ajax")
        {
        }
    }
}
