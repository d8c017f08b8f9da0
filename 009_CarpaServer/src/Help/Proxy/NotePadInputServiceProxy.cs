/*
 * Binds a proxy to the NotePadInputService endpoint and declares no methods of its own.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Help.Proxy {
	public class NotePadInputServiceProxy : Carpa.Net.PageServiceProxy {
		public NotePadInputServiceProxy() : base("CarpaServer/CarpaServer.Help.NotePadInputService.ajax") {
		}
	}
}
