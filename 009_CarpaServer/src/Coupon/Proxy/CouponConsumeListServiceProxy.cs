/*
 * Binds a proxy to the remote CouponConsumeListService .ajax address and declares no operations of
 * its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
    using CarpaServer;

    public class CouponConsumeListServiceProxy : PageServiceProxy
    {
        public CouponConsumeListServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponConsumeListService.ajax")
        {
        }
    }
}
