namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// PosConfigMultSelectorService 客户端代理。
	/// </summary>
	public class PosConfigMultSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:PosConfigMultSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public PosConfigMultSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PosConfigMultSelectorService.ajax")
		{
		}
	}
}
