using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.DepEmployeeArApListService远程代理类
	/// </summary>
	public class DepEmployeeArApListServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.DepEmployeeArApListService.ajax
		/// </summary>
		public DepEmployeeArApListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepEmployeeArApListService.ajax")
		{
		}
	}
}
