namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CouponStypeAllotFhInputService 客户端代理。
	/// </summary>
	public class CouponStypeAllotFhInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CouponStypeAllotFhInputServiceProxy" /> 类的新实例。
		/// </summary>
		public CouponStypeAllotFhInputServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponStypeAllotFhInputService.ajax")
		{
		}
	}
}
