/*
 * Binds a page service proxy to the FactStocksCargoListService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy
{
	public class FactStocksCargoListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public FactStocksCargoListServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksCargoListService.ajax")
		{
		}
	}
}
