using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.BillDzCxGcSpService远程代理类
	/// </summary>
	public class BillDzCxGcSpServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.BillDzCxGcSpService.ajax
		/// </summary>
		public BillDzCxGcSpServiceProxy() : base("CarpaServer/CarpaServer.Account.BillDzCxGcSpService.ajax")
		{
		}
	}
}
