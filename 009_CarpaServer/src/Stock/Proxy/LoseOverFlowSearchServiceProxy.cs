using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class LoseOverFlowSearchServiceProxy : PageServiceProxy
	{
		public LoseOverFlowSearchServiceProxy() : base("CarpaServer/CarpaServer.Stock.LoseOverFlowSearchService.ajax") { }
	} // End of class LoseOverFlowSearchServiceProxy
} // End of namespace CarpaServer.Stock.Proxy
