using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class LoginRateServiceProxy : PageServiceProxy
	{
		public LoginRateServiceProxy() : base("CarpaServer/CarpaServer.Common.LoginRateService.ajax") { }
	} // End of class LoginRateServiceProxy
} // End of namespace CarpaServer.Common.Proxy
