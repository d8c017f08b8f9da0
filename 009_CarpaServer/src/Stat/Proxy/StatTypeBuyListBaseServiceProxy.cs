/*
 * Page service proxy bound to the Stat StatTypeBuyListBaseService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class StatTypeBuyListBaseServiceProxy : PageServiceProxy
	{
 public StatTypeBuyListBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeBuyListBaseService.ajax")
 {
 }
	}
}
