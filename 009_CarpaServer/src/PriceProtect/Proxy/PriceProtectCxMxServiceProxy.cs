/*
 * Binds a proxy to the PriceProtectCxMxService endpoint; it declares no methods beyond the
 * constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.PriceProtect.Proxy {
	public class PriceProtectCxMxServiceProxy : Carpa.Net.PageServiceProxy {
		public PriceProtectCxMxServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectCxMxService.ajax") {
		}
	}
}
