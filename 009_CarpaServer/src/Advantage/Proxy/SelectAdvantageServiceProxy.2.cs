using Carpa.Net;

namespace CarpaServer.Advantage.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class SelectAdvantageServiceProxy : PageServiceProxy
	{
		public SelectAdvantageServiceProxy() : base("CarpaServer/CarpaServer.Advantage.SelectAdvantageService.ajax") { }
	} // End of class SelectAdvantageServiceProxy
} // End of namespace CarpaServer.Advantage.Proxy
