/*
 * Page service proxy bound to the DwHkFxListService ajax endpoint; it declares no calls.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class DwHkFxListServiceProxy : PageServiceProxy
	{
 public DwHkFxListServiceProxy() : base("CarpaServer/CarpaServer.Account.DwHkFxListService.ajax")
 {
 }
	}
}
