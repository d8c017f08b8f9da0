using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CarpaServer.Coupon.CouponDetailReportShowServiceProxy
	/// </summary>
	public class CouponDetailReportShowServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// CouponDetailReportShowServiceProxy类的构造函数
		/// </summary>
		public CouponDetailReportShowServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponDetailReportShowService.ajax") { }
	}
}
