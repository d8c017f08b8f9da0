/*
 * Binds a page service proxy to the CouponStatisticeListService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	public class CouponStatisticeListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponStatisticeListServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStatisticeListService.ajax")
		{
		}
	}
}
