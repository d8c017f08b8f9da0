using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// CarpaServer.Vch.HelpeWeighBeanService远程代理类
	/// </summary>
	public class HelpeWeighBeanServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 接口地址：CarpaServer/CarpaServer.Vch.HelpeWeighBeanService.ajax
		/// </summary>
		public HelpeWeighBeanServiceProxy() : base("CarpaServer/CarpaServer.Vch.HelpeWeighBeanService.ajax")
		{
		}
	}
}
