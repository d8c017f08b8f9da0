/*
 * Binds a page service proxy to the CouponIniEnteringService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponIniEnteringServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponIniEnteringServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponIniEnteringService.ajax")
		{
		}
	}
}
