/*
 * Proxy bound to the PtypeLineSelectService path, adding no operations of its own to
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class PtypeLineSelectServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PtypeLineSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeLineSelectService.ajax") { }


 

    }
}
