/*
 * Binds a PageServiceProxy to the CouponStypeAllotShInputService path; it declares nothing beyond
 * the constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Coupon.Proxy
{

    public class CouponStypeAllotShInputServiceProxy : PageServiceProxy
    {
        public CouponStypeAllotShInputServiceProxy()
            :
            base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotShInputService.ajax")
        {
        }
    }
}
