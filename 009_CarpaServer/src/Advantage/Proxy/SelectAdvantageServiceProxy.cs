/*
 * Page service proxy bound to the SelectAdvantageService ajax endpoint, with no calls of its own.
 */
namespace CarpaServer.Advantage.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class SelectAdvantageServiceProxy : PageServiceProxy
	{
 public SelectAdvantageServiceProxy() : base("CarpaServer/CarpaServer.Advantage.SelectAdvantageService.ajax")
 {
 }
	}
}
