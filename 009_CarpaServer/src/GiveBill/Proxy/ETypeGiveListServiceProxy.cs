/*
 * Declares a page service proxy with no methods of its own beyond a fixed ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.GiveBill.Proxy
{
	public class ETypeGiveListServiceProxy : PageServiceProxy
	{
		public ETypeGiveListServiceProxy():base("CarpaServer/CarpaServer.GiveBill.ETypeGiveListService.ajax")
		{}
	}
}
