/*
 * Binds PageServiceProxy to the BtypeBuySortInputService ajax path and declares no remote calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy
{
    public class BtypeBuySortInputServiceProxy : PageServiceProxy
    {
        public BtypeBuySortInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Vch.BtypeBuySortInputService.ajax")
        {
        }
    }
}
