namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// BillTypeSelectorService 客户端代理。
	/// </summary>
	public class BillTypeSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:BillTypeSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public BillTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.BillTypeSelectorService.ajax")
		{
		}
	}
}
