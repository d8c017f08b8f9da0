/*
 * Proxy bound to the SalePreferStatService address, with no calls of its own beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.Sale.Proxy
{
	using Carpa.Net;


	public class SalePreferStatServiceProxy : PageServiceProxy
	{
		public SalePreferStatServiceProxy() : base("CarpaServer/CarpaServer.Sale.SalePreferStatService.ajax")
		{
		}
	}
}
