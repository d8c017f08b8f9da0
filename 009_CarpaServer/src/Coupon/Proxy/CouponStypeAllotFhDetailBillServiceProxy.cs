/*
 * Proxy bound to the Coupon CouponStypeAllotFhDetailBillService path. It adds no methods beyond
 * the path-setting constructor.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
    public class CouponStypeAllotFhDetailBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponStypeAllotFhDetailBillServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotFhDetailBillService.ajax") { }


	}
}
