/*
 * Proxy that only binds the QueryOrderBtypeTotalListService .ajax path and defines no calls beyond
 * those PageServiceProxy offers.
 */
namespace CarpaServer.BillCenter.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class QueryOrderBtypeTotalListServiceProxy : PageServiceProxy { 
		public QueryOrderBtypeTotalListServiceProxy():
				base("CarpaServer/CarpaServer.BillCenter.QueryOrderBtypeTotalListService.ajax") {
		}
	}
}
