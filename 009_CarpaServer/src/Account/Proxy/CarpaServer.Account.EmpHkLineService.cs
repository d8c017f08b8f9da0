using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.EmpHkLineService远程代理类
	/// </summary>
	public class EmpHkLineServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.EmpHkLineService.ajax
		/// </summary>
		public EmpHkLineServiceProxy() : base("CarpaServer/CarpaServer.Account.EmpHkLineService.ajax")
		{
		}
	}
}
