using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class SelectSalesPromotionServiceProxy : PageServiceProxy
	{
		public SelectSalesPromotionServiceProxy() : base("CarpaServer/CarpaServer.Vch.SelectSalesPromotionService.ajax") { }
	} // End of class SelectSalesPromotionServiceProxy
} // End of namespace CarpaServer.Vch.Proxy
