using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class DepYsCxListServiceProxy : PageServiceProxy
	{
		public DepYsCxListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxListService.ajax") { }
	} // End of class DepYsCxListServiceProxy
} // End of namespace CarpaServer.Account.Proxy
