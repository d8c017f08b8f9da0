using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// CarpaServer.Vch.ShowStypesService远程代理类
	/// </summary>
	public class ShowStypesServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Vch.ShowStypesService.ajax
		/// </summary>
		public ShowStypesServiceProxy() : base("CarpaServer/CarpaServer.Vch.ShowStypesService.ajax")
		{
		}
	}
}
