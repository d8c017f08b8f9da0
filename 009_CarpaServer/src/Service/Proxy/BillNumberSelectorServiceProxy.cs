using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// BillNumberSelector服务的代理类。
	/// </summary>
	public class BillNumberSelectorServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 构造BillNumberSelector服务的代理类的方法。
		/// </summary>
		public BillNumberSelectorServiceProxy()
		:base("CarpaServer/CarpaServer.Service.BillNumberSelectorService.ajax")
		{
		}
	}
}
