/*
 * A StartOkGuide3Service proxy that only passes its service path to PageServiceProxy and declares
 * no calls.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class StartOkGuide3ServiceProxy : PageServiceProxy {
		public StartOkGuide3ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide3Service.ajax") { }
	}
}
