/*
 * Declares a proxy with no added calls; its constructor only gives the base class this service
 * path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy {
    public class CouponStypeAllotShListServiceProxy : PageServiceProxy  {
        public CouponStypeAllotShListServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotShListService.ajax") {
        }
    }
}
