/*
 * Proxy for the TcBillService endpoint, adding nothing to GoodsBillServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy {
	public class TcBillServiceProxy : GoodsBillServiceProxy {
		public TcBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.TcBillService.ajax") { }
	}
}
