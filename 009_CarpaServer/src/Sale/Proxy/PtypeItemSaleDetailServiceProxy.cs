/*
 * Binds a proxy to the PtypeItemSaleDetailService endpoint and declares no methods of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Sale.Proxy {
	public class PtypeItemSaleDetailServiceProxy : Carpa.Net.PageServiceProxy {
		public PtypeItemSaleDetailServiceProxy() : base("CarpaServer/CarpaServer.Sale.PtypeItemSaleDetailService.ajax") {
		}
	}
}
