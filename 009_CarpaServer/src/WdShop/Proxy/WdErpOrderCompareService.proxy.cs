/*
 * Client proxy bound to one service path; it declares no calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class WdErpOrderCompareServiceProxy : PageServiceProxy
	{
		public WdErpOrderCompareServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdErpOrderCompareService.ajax") { }
    
    }
}
