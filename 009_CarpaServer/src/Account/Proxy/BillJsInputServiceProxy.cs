/*
 * Page service proxy bound to the BillJsInputService ajax endpoint; it declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class BillJsInputServiceProxy : PageServiceProxy
	{
 public BillJsInputServiceProxy() : base("CarpaServer/CarpaServer.Account.BillJsInputService.ajax")
 {
 }
	}
}
