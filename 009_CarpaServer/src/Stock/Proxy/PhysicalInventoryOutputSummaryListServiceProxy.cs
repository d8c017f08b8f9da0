/*
 * Page service proxy tied to the physical inventory output summary list service path, with no
 * calls beyond those of the base.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PhysicalInventoryOutputSummaryListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PhysicalInventoryOutputSummaryListServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.PhysicalInventoryOutputSummaryListService.ajax")
		{
		}
	}
}
