namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// VoucherCommonlyTempSelectorService 客户端代理。
	/// </summary>
	public class VoucherCommonlyTempSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:VoucherCommonlyTempSelectorServiceProxy" /> 类的新实例。
		/// </summary>
		public VoucherCommonlyTempSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.VoucherCommonlyTempSelectorService.ajax")
		{
		}
	}
}
