/*
 * A client proxy that binds PageServiceProxy to the FilterControlPageService ajax path and adds no
 * calls of its own.
 */
namespace CarpaServer.Controls.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class FilterControlPageServiceProxy : PageServiceProxy {
		
		public FilterControlPageServiceProxy() : 
				base("CarpaServer/CarpaServer.Controls.FilterControlPageService.ajax") {
		}
	}
}
