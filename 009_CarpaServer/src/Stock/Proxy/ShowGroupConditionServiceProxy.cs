/*
 * Binds a client proxy to the ShowGroupConditionService ajax path; no remote calls are declared on
 * it.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class ShowGroupConditionServiceProxy : PageServiceProxy
	{
		public ShowGroupConditionServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.ShowGroupConditionService.ajax")
		{
		}
	}
}
