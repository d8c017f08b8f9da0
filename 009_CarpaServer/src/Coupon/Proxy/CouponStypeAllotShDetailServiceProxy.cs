/*
 * Binds a PageServiceProxy to the CouponStypeAllotShDetailService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponStypeAllotShDetailServiceProxy : PageServiceProxy
	{
		public CouponStypeAllotShDetailServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotShDetailService.ajax")
		{}
	}
}
