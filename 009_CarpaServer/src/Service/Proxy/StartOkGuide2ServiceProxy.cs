/*
 * Proxy bound to the StartOkGuide2Service endpoint, adding no calls beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
	public class StartOkGuide2ServiceProxy : PageServiceProxy {
		public StartOkGuide2ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide2Service.ajax") { }
	}
}
