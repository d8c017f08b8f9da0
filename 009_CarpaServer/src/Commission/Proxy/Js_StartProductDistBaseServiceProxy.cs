/*
 * Client proxy bound to the Js_StartProductDistBaseService ajax path; it adds no operations beyond
 * those PageServiceProxy provides.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
    public class Js_StartProductDistBaseServiceProxy : PageServiceProxy
    {
        public Js_StartProductDistBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.Js_StartProductDistBaseService.ajax")
        {
        }
    }
}
