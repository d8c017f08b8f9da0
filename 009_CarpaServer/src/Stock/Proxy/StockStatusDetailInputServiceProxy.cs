/*
 * Binds a page service proxy to the StockStatusDetailInputService ajax path and declares no remote
 * calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class StockStatusDetailInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StockStatusDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockStatusDetailInputService.ajax")
		{
		}
	}
}
