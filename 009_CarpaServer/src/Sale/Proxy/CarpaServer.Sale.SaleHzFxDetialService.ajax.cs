/*
 * Points a page service proxy at the SaleHzFxDetialService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
	public class SaleHzFxDetialServiceProxy : PageServiceProxy
	{
		public SaleHzFxDetialServiceProxy()  : base("CarpaServer/CarpaServer.Sale.SaleHzFxDetialService.ajax")
		{
		}

	}
}
