/*
 * A client proxy bound to the CombinationQueryTypeDetailInputService ajax path. The path is
 * written as two string literals joined into one, and the class adds no calls.
 */
namespace CarpaServer.Vch.Combination.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class CombinationQueryTypeDetailInputServiceProxy : PageServiceProxy {
		
		public CombinationQueryTypeDetailInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeDetailInputServi" +
						"ce.ajax") {
		}
	}
}
