/*
 * Binds a proxy to the EshopFreightDownloadDetailService endpoint; it declares no methods beyond
 * the constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.ShopExchange.Proxy {
	public class EshopFreightDownloadDetailServiceProxy : Carpa.Net.PageServiceProxy {
		public EshopFreightDownloadDetailServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopFreightDownloadDetailService.ajax") {
		}
	}
}
