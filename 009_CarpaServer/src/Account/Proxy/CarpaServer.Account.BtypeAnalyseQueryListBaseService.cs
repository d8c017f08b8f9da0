using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.BtypeAnalyseQueryListBaseService远程代理类
	/// </summary>
	public class BtypeAnalyseQueryListBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.BtypeAnalyseQueryListBaseService.ajax
		/// </summary>
		public BtypeAnalyseQueryListBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.BtypeAnalyseQueryListBaseService.ajax")
		{
		}
	}
}
