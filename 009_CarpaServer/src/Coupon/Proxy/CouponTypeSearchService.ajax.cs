/*
 * Proxy bound only to the coupon-type search service path, with no operations of its own.
 */
using Carpa.Collections;

namespace CarpaServer.Coupon.Proxy {
	/// <summary>
	/// CouponTypeSearch WEB服务代理
	/// </summary>
	public class CouponTypeSearchServiceProxy : Carpa.Net.PageServiceProxy {
		
		public CouponTypeSearchServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponTypeSearchService.ajax") {
		}
	}
}
