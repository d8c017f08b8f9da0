namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CouponDetailReportService 客户端代理。
	/// </summary>
	public class CouponDetailReportServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CouponDetailReportServiceProxy" /> 类的新实例。
		/// </summary>
		public CouponDetailReportServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponDetailReportService.ajax")
		{
		}
	}
}
