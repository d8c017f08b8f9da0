/*
 * Points a page proxy at the UBtypeSaleAnalyseForBillDetailService ajax endpoint and declares no
 * calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class UBtypeSaleAnalyseForBillDetailServiceProxy : PageServiceProxy
	{
		public UBtypeSaleAnalyseForBillDetailServiceProxy() : base("CarpaServer/CarpaServer.SaleSystem.UBtypeSaleAnalyseForBillDetailService.ajax"){}
	}
}
