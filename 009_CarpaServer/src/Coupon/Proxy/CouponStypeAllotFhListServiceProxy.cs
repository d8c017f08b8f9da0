/*
 * Declares a proxy with no calls of its own; the constructor only passes its service path to the
 * base.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy {
    public class CouponStypeAllotFhListServiceProxy : PageServiceProxy  {
        public CouponStypeAllotFhListServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotFhListService.ajax") {
        }
    }
}
