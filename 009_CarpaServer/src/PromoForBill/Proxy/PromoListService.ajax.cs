/*
 * A client proxy that binds PageServiceProxy to the PromoListService ajax path and adds no calls.
 */
namespace CarpaServer.PromoForBill.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class PromoListServiceProxy : PageServiceProxy {
		
		public PromoListServiceProxy() : 
				base("CarpaServer/CarpaServer.PromoForBill.PromoListService.ajax") {
		}
	}
}
