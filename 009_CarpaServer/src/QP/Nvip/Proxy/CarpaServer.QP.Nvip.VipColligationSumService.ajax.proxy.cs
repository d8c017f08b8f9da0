/*
 * Binds PageServiceProxy to the VipColligationSumService ajax path in the QP.Nvip namespace and
 * adds no calls.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipColligationSumServiceProxy : PageServiceProxy
    {
        public VipColligationSumServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipColligationSumService.ajax")
        {
        }
    }
}
