namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// PayInfoSelectorService 客户端代理。
	/// </summary>
	public class PayInfoSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:PayInfoSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public PayInfoSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PayInfoSelectorService.ajax")
		{
		}
	}
}
