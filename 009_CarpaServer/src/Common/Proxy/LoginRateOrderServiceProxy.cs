/*
 * Page service proxy bound to the LoginRateOrderService ajax endpoint, with no calls of its own.
 */
namespace CarpaServer.Common.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class LoginRateOrderServiceProxy : PageServiceProxy
	{
 public LoginRateOrderServiceProxy() : base("CarpaServer/CarpaServer.Common.LoginRateOrderService.ajax")
 {
 }
	}
}
