/*
 * Points a page proxy at the DynamicSaleAnalysisChartListService ajax endpoint and declares no
 * calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class DynamicSaleAnalysisChartListServiceProxy : PageServiceProxy
	{
		public DynamicSaleAnalysisChartListServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.DynamicSaleAnalysisChartListService.ajax"){}
	}
}
