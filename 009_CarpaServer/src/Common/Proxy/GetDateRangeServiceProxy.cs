/*
 * Page service proxy bound to the GetDateRangeService ajax endpoint; it declares no calls.
 */
namespace CarpaServer.Common.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	public class GetDateRangeServiceProxy : PageServiceProxy
	{
 public GetDateRangeServiceProxy() : base("CarpaServer/CarpaServer.Common.GetDateRangeService.ajax")
 {
 }
	}
}
