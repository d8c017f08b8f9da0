/*
 * Binds a proxy to the SelectDateService endpoint and declares no methods of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.CarMgr.Proxy {
	public class SelectDateServiceProxy : Carpa.Net.PageServiceProxy {
		public SelectDateServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.SelectDateService.ajax") {
		}
	}
}
