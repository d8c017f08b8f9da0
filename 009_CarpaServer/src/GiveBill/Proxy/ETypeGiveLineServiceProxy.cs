/*
 * Page service proxy bound to the GiveBill ETypeGiveLineService ajax endpoint, with no calls of
 * its own.
 */
namespace CarpaServer.GiveBill.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class ETypeGiveLineServiceProxy : PageServiceProxy
	{
 public ETypeGiveLineServiceProxy() : base("CarpaServer/CarpaServer.GiveBill.ETypeGiveLineService.ajax")
 {
 }
	}
}
