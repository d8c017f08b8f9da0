/*
 * Binds a page service proxy to the combination sale order bill input ajax path, declaring no
 * remote calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Combination.Proxy
{
	public class CombinationSaleOrderBillInputServiceProxy : PageServiceProxy
	{
		public CombinationSaleOrderBillInputServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.Combination.CombinationSaleOrderBillInputService.ajax")
		{
		}
	}
}
