/*
 * Proxy bound to the Nvip VipJfglInputService path, declaring no operations.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
    public class VipJfglInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipJfglInputServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipJfglInputService.ajax") { }


	}
}
