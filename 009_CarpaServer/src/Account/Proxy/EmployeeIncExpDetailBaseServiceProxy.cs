using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class EmployeeIncExpDetailBaseServiceProxy : PageServiceProxy
	{
		public EmployeeIncExpDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeIncExpDetailBaseService.ajax") { }
	} // End of class EmployeeIncExpDetailBaseServiceProxy
} // End of namespace CarpaServer.Account.Proxy
