/*
 * A proxy with no methods; the constructor only sets its service path.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Net;
	
	public class StartOkGuide16ServiceProxy : Carpa.Net.PageServiceProxy {
		
		public StartOkGuide16ServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.StartOkGuide16Service.ajax") {
		}
	}
}
