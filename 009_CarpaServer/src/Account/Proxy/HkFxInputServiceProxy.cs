using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class HkFxInputServiceProxy : PageServiceProxy
	{
		public HkFxInputServiceProxy() : base("CarpaServer/CarpaServer.Account.HkFxInputService.ajax") { }
	} // End of class HkFxInputServiceProxy
} // End of namespace CarpaServer.Account.Proxy
