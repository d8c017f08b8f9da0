/*
 * Gives the base page proxy its .ajax service address and adds no methods.
 */
using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
	public class UQuerySaleStatusForBillDetailServiceProxy : PageServiceProxy
	{
		public UQuerySaleStatusForBillDetailServiceProxy()
			: base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleStatusForBillDetailService.ajax")
		{
		}
	}
}
