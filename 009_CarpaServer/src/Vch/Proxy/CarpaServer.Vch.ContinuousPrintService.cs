using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// CarpaServer.Vch.ContinuousPrintService远程代理类
	/// </summary>
	public class ContinuousPrintServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Vch.ContinuousPrintService.ajax
		/// </summary>
		public ContinuousPrintServiceProxy() : base("CarpaServer/CarpaServer.Vch.ContinuousPrintService.ajax")
		{
		}
	}
}
