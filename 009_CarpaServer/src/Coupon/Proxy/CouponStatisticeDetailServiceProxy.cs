/*
 * Binds the CouponStatisticeDetailService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponStatisticeDetailServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponStatisticeDetailServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStatisticeDetailService.ajax")
		{
		}
	}
}
