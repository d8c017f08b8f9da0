/*
 * A client proxy that binds PageServiceProxy to the UFO_FunctionBillDetailService ajax path and
 * adds no calls of its own.
 */
namespace CarpaServer.UFO.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class UFO_FunctionBillDetailServiceProxy : PageServiceProxy {
		
		public UFO_FunctionBillDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.UFO.UFO_FunctionBillDetailService.ajax") {
		}
	}
}
