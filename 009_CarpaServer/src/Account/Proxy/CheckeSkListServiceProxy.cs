using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class CheckeSkListServiceProxy : PageServiceProxy
	{
		public CheckeSkListServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckeSkListService.ajax") { }
	} // End of class CheckeSkListServiceProxy
} // End of namespace CarpaServer.Account.Proxy
