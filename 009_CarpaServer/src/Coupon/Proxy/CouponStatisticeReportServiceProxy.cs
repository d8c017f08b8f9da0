namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CouponStatisticeReportService 客户端代理。
	/// </summary>
	public class CouponStatisticeReportServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CouponStatisticeReportServiceProxy" /> 类的新实例。
		/// </summary>
		public CouponStatisticeReportServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStatisticeReportService.ajax")
		{
		}
	}
}
