/*
 * Declares a method-less proxy whose constructor just hands its service path to the base class.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy {
    public class CouponIniQueryServiceProxy : PageServiceProxy  {
        public CouponIniQueryServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponIniQueryService.ajax") {
        }
    }
}
