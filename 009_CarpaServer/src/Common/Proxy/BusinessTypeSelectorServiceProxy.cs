namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// BusinessTypeSelectorService 客户端代理。
	/// </summary>
	public class BusinessTypeSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:BusinessTypeSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public BusinessTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BusinessTypeSelectorService.ajax")
		{
		}
	}
}
