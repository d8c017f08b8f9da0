/*
 * Binds the base page proxy to the CouponDetailEditService path and adds no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class CouponDetailEditServiceProxy : PageServiceProxy
    {
        public CouponDetailEditServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.CouponDetailEditService.ajax")
        {
        }
    }
}
