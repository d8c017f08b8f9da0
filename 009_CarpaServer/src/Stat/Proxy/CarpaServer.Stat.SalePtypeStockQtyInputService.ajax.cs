/*
 * Only the constructor is declared, binding PageServiceProxy to its service path.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	public class SalePtypeStockQtyInputServiceProxy : PageServiceProxy
	{
		public SalePtypeStockQtyInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.SalePtypeStockQtyInputService.ajax")
		{
		}
	}
}
