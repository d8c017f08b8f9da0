/*
 * Binds the base proxy to the FactAccountStockDifferenceDetail page service path and adds no calls
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy {
	public class FactAccountStockDifferenceDetailServiceProxy : Carpa.Net.PageServiceProxy {
		public FactAccountStockDifferenceDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactAccountStockDifferenceDetailService.ajax") { }
	}
}
