/*
 * Client proxy adding no methods; the constructor only passes the Js_StartProductDistBase1Service
 * ajax path up to PageServiceProxy.
 */
namespace CarpaServer.Commission.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class Js_StartProductDistBase1ServiceProxy : PageServiceProxy
    {

        public Js_StartProductDistBase1ServiceProxy()
            : base("CarpaServer/CarpaServer.Commission.Js_StartProductDistBase1Service.ajax")
        {
        }
    }
}
