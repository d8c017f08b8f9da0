using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// CarpaServer.Stat.QueryTypeDraftInputServiceProxy
	/// </summary>
	public class QueryTypeDraftInputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// QueryTypeDraftInputServiceProxy类的构造函数
		/// </summary>
		public QueryTypeDraftInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.QueryTypeDraftInputService.ajax") { }
	}
}
