using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class EmpIncQueryBaseServiceProxy : PageServiceProxy
	{
		public EmpIncQueryBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.EmpIncQueryBaseService.ajax") { }
	} // End of class EmpIncQueryBaseServiceProxy
} // End of namespace CarpaServer.Account.Proxy
