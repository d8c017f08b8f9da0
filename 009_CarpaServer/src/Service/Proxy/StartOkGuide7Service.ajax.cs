/*
 * Declares a method-free proxy bound to the StartOkGuide7Service.ajax address.
 */
using Carpa.Net;




namespace CarpaServer.Service.Proxy {
	public class StartOkGuide7ServiceProxy : PageServiceProxy {

		public StartOkGuide7ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide7Service.ajax") {
		}
	}
}
