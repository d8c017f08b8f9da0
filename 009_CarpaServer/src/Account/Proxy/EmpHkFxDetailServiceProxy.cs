using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// Holds only the service path and adds no further calls.
	/// </summary>
	public class EmpHkFxDetailServiceProxy : PageServiceProxy
	{
		public EmpHkFxDetailServiceProxy():base("CarpaServer/CarpaServer.Account.EmpHkFxDetailService.ajax")
		{}
	}
}
