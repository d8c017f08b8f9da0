/*
 * Binds a page service proxy to its service path and declares no operations of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class MultiStockStatusDetailServiceProxy : PageServiceProxy
	{
		public MultiStockStatusDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.MultiStockStatusDetailService.ajax")
		{
		}
	}
}
