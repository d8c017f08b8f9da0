/*
 * Binds PageServiceProxy to the Js_StartProductDistBaseService ajax path in the Commission
 * namespace and declares no remote calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.Commission.Proxy
{
    public class Js_StartProductDistBaseServiceProxy : PageServiceProxy
    {
        public Js_StartProductDistBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.Js_StartProductDistBaseService.ajax")
        {
        }
    }
}
