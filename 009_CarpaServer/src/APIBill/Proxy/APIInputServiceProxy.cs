/*
 * Points a page service proxy at the APIInputService ajax endpoint, adding no calls.
 */
namespace CarpaServer.APIBill.Proxy
{
	public class APIInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public APIInputServiceProxy() : base("CarpaServer/CarpaServer.APIBill.APIInputService.ajax") {}

	}
} 
