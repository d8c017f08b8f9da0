using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// CarpaServer.Account.DepYsCxDwDetailService远程代理类
	/// </summary>
	public class DepYsCxDwDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Account.DepYsCxDwDetailService.ajax
		/// </summary>
		public DepYsCxDwDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxDwDetailService.ajax")
		{
		}
	}
}
