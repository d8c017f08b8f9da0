/*
 * A client proxy that binds PageServiceProxy to the SelectDraftBillNewService ajax path and adds
 * no calls of its own.
 */
namespace CarpaServer.Common.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class SelectDraftBillNewServiceProxy : PageServiceProxy {
		
		public SelectDraftBillNewServiceProxy() : 
				base("CarpaServer/CarpaServer.Common.SelectDraftBillNewService.ajax") {
		}
	}
}
