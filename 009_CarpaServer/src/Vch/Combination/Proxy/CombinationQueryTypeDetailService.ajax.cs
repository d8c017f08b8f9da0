/*
 * A client proxy bound to the CombinationQueryTypeDetailService ajax path. The path is built by
 * joining string literals, and the class adds no calls of its own.
 */
namespace CarpaServer.Vch.Combination.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class CombinationQueryTypeDetailServiceProxy : PageServiceProxy {
		
		public CombinationQueryTypeDetailServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeDetailService.ajax" +
						"") {
		}
	}
}
