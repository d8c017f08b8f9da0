/*
 * Page service proxy bound to the OutDatePayInputService ajax endpoint, with no calls of its own.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class OutDatePayInputServiceProxy : PageServiceProxy
	{
 public OutDatePayInputServiceProxy() : base("CarpaServer/CarpaServer.Account.OutDatePayInputService.ajax")
 {
 }
	}
}
