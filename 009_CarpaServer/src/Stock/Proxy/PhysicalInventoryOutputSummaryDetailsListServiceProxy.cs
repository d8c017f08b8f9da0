/*
 * Binds the page service base to the physical inventory summary details list path, adding no
 * remote calls.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PhysicalInventoryOutputSummaryDetailsListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PhysicalInventoryOutputSummaryDetailsListServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.PhysicalInventoryOutputSummaryDetailsListService.ajax")
		{
		}
	}
}
