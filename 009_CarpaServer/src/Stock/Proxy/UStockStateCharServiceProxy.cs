/*
 * Proxy fixed to the UStockStateCharService .ajax path; it declares no calls beyond
 * PageServiceProxy.
 */
namespace CarpaServer.Stock.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class UStockStateCharServiceProxy : PageServiceProxy { 
		public UStockStateCharServiceProxy():
				base("CarpaServer/CarpaServer.Stock.UStockStateCharService.ajax") {
		}
	}
}
