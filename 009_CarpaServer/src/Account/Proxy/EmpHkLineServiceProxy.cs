/*
 * Page service proxy bound to the EmpHkLineService ajax endpoint; it declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class EmpHkLineServiceProxy : PageServiceProxy
	{
 public EmpHkLineServiceProxy() : base("CarpaServer/CarpaServer.Account.EmpHkLineService.ajax")
 {
 }
	}
}
