using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class BelvovelSearchOneServiceProxy : PageServiceProxy
	{
		public BelvovelSearchOneServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BelvovelSearchOneService.ajax") { }
	} // End of class BelvovelSearchOneServiceProxy
} // End of namespace CarpaServer.Belvovel.Proxy
