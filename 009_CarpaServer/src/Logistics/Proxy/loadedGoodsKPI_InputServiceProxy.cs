using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Logistics.Proxy
{
	/// <summary>
	/// CarpaServer.Logistics.loadedGoodsKPI_InputServiceProxy
	/// </summary>
	public class loadedGoodsKPI_InputServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// loadedGoodsKPI_InputServiceProxy类的构造函数
		/// </summary>
		public loadedGoodsKPI_InputServiceProxy() : base("CarpaServer/CarpaServer.Logistics.loadedGoodsKPI_InputService.ajax") { }
	}
}
