/*
 * Points a page service proxy at the SalePreferStatInputService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
	public class SalePreferStatInputServiceProxy : PageServiceProxy
	{
		public SalePreferStatInputServiceProxy()  : base("CarpaServer/CarpaServer.Sale.SalePreferStatInputService.ajax")
		{
		}

	}
}
