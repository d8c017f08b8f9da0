/*
 * Binds PageServiceProxy to the CouponPanelService endpoint path; no service calls are declared.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Coupon;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponPanelServiceProxy : PageServiceProxy
	{
		public CouponPanelServiceProxy()
			: base("CarpaServer/CarpaServer.Coupon.CouponPanelService.ajax")
		{
		}

	}
}
