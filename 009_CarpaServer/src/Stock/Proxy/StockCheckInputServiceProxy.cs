/*
 * Gives a page service proxy its endpoint path, and nothing further is declared.
 */
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class StockCheckInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public StockCheckInputServiceProxy():base("CarpaServer/CarpaServer.Stock.StockCheckInputService.ajax") {}
	}
}
