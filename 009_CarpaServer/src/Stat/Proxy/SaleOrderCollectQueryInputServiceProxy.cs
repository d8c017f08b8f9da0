/*
 * Binds a client proxy to the SaleOrderCollectQueryInputService ajax path; it declares no remote
 * calls of its own.
 */
namespace CarpaServer.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class SaleOrderCollectQueryInputServiceProxy : PageServiceProxy
	{
		public SaleOrderCollectQueryInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Stat.SaleOrderCollectQueryInputService.ajax")
		{
		}
	}
}
