/*
 * Binds a page service proxy to the CouponStypeAllotShDetailBillService ajax path and declares no
 * remote calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponStypeAllotShDetailBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponStypeAllotShDetailBillServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotShDetailBillService.ajax")
		{
		}
	}
}
