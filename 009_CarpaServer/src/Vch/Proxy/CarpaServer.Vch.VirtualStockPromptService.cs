using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// CarpaServer.Vch.VirtualStockPromptService远程代理类
	/// </summary>
	public class VirtualStockPromptServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Vch.VirtualStockPromptService.ajax
		/// </summary>
		public VirtualStockPromptServiceProxy() : base("CarpaServer/CarpaServer.Vch.VirtualStockPromptService.ajax")
		{
		}
	}
}
