/*
 * Proxy that only fixes the SingleService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class SingleServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SingleServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.SingleService.ajax")
        { }
    }
}
