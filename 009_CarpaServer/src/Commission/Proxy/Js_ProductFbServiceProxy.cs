/*
 * Client proxy bound to the Js_ProductFbService ajax path; it declares no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
    public class Js_ProductFbServiceProxy : PageServiceProxy
    {
        public Js_ProductFbServiceProxy() : base("CarpaServer/CarpaServer.Commission.Js_ProductFbService.ajax")
        {
        }
    }
}
