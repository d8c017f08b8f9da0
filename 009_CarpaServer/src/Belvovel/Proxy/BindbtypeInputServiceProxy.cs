/*
 * Proxy that only fixes the BindbtypeInputService path and adds no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class BindbtypeInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BindbtypeInputServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BindbtypeInputService.ajax")
        { }
    }
}
