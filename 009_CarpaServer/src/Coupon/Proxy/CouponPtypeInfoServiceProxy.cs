/*
 * Binds the CouponPtypeInfoService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponPtypeInfoServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CouponPtypeInfoServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponPtypeInfoService.ajax")
		{
		}
	}
}
