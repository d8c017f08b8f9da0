namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CouponInfoInputService 客户端代理。
	/// </summary>
	public class CouponInfoInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CouponInfoInputServiceProxy" /> 类的新实例。
		/// </summary>
		public CouponInfoInputServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponInfoInputService.ajax")
		{
		}
	}
}
