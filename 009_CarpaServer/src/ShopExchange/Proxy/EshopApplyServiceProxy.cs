/*
 * Binds a client proxy to the EshopApplyService ajax path; no remote calls are declared on it.
 */
namespace CarpaServer.ShopExchange.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class EshopApplyServiceProxy : PageServiceProxy
	{
		public EshopApplyServiceProxy() : 
				base("CarpaServer/CarpaServer.ShopExchange.EshopApplyService.ajax")
		{
		}
	}
}
