/*
 * A StartOkGuide6Service proxy that only passes its service path to PageServiceProxy and declares
 * no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class StartOkGuide6ServiceProxy : PageServiceProxy {
		public StartOkGuide6ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide6Service.ajax") { }
	}
}
