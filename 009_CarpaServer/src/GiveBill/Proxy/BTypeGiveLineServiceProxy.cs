/*
 * Declares a page service proxy that adds nothing beyond its fixed ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	public class BTypeGiveLineServiceProxy : PageServiceProxy
	{
		public BTypeGiveLineServiceProxy():base("CarpaServer/CarpaServer.GiveBill.BTypeGiveLineService.ajax")
		{}
	}
}
