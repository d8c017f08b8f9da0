/*
 * Declares a page service proxy that adds no calls and only fixes its ajax path.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.LendBorrow.Proxy
{
	public class DetailProductQueryServiceProxy : PageServiceProxy
	{
		public DetailProductQueryServiceProxy():base("CarpaServer/CarpaServer.LendBorrow.DetailProductQueryService.ajax")
		{}
	}
}
