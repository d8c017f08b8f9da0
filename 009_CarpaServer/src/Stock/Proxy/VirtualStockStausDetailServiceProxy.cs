/*
 * Binds a client proxy to the VirtualStockStausDetailService ajax path, spelled as it stands; it
 * declares no remote calls.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class VirtualStockStausDetailServiceProxy : PageServiceProxy
	{
		public VirtualStockStausDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.VirtualStockStausDetailService.ajax")
		{
		}
	}
}
