using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// CarpaServer.Service.SystemRebuildInfoServiceProxy
	/// </summary>
	public class SystemRebuildInfoServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// SystemRebuildInfoServiceProxy类的构造函数
		/// </summary>
		public SystemRebuildInfoServiceProxy() : base("CarpaServer/CarpaServer.Service.SystemRebuildInfoService.ajax") { }
	}
}
