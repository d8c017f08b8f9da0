/*
 * Binds a PageServiceProxy to the SearchVipCardTypeService ajax path, adding no methods.
 */
using Carpa.Net;
namespace CarpaServer.Base.Proxy
{
	public class SearchVipCardTypeServiceProxy : PageServiceProxy
	{
		public SearchVipCardTypeServiceProxy() : base("CarpaServer/CarpaServer.Base.SearchVipCardTypeService.ajax")
		{}
	}
}
