using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class PriceConfigServiceProxy : PageServiceProxy
	{
		public PriceConfigServiceProxy() : base("CarpaServer/CarpaServer.Common.PriceConfigService.ajax") { }
	} // End of class PriceConfigServiceProxy
} // End of namespace CarpaServer.Common.Proxy
