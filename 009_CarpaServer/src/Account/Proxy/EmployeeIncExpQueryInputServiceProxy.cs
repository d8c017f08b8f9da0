/*
 * Page service proxy bound to the EmployeeIncExpQueryInputService ajax endpoint; it adds no calls
 * of its own.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class EmployeeIncExpQueryInputServiceProxy : PageServiceProxy
	{
 public EmployeeIncExpQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Account.EmployeeIncExpQueryInputService.ajax")
 {
 }
	}
}
