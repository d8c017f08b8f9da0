/*
 * Page service proxy bound to the DepYfCxListService ajax endpoint; it declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class DepYfCxListServiceProxy : PageServiceProxy
	{
 public DepYfCxListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYfCxListService.ajax")
 {
 }
	}
}
