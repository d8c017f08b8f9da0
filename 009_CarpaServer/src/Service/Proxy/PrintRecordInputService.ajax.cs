/*
 * A client proxy that binds PageServiceProxy to the PrintRecordInputService ajax path and adds no
 * calls of its own.
 */
namespace CarpaServer.Service.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class PrintRecordInputServiceProxy : PageServiceProxy {
		
		public PrintRecordInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Service.PrintRecordInputService.ajax") {
		}
	}
}
