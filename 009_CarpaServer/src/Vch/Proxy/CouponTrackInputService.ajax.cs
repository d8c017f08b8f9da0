/*
 * A client proxy that binds PageServiceProxy to the CouponTrackInputService ajax path and adds no
 * calls of its own.
 */
namespace CarpaServer.Vch.Proxy {
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaServer.Services;
	
	
	public class CouponTrackInputServiceProxy : PageServiceProxy {
		
		public CouponTrackInputServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.CouponTrackInputService.ajax") {
		}
	}
}
