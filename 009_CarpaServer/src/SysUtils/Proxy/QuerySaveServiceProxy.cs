/*
 * Proxy fixed to the QuerySaveService .ajax path; it declares no calls beyond PageServiceProxy.
 */
namespace CarpaServer.SysUtils.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class QuerySaveServiceProxy : PageServiceProxy { 
		public QuerySaveServiceProxy():
				base("CarpaServer/CarpaServer.SysUtils.QuerySaveService.ajax") {
		}
	}
}
