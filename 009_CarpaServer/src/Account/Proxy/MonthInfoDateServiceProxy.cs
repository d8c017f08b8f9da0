/*
 * Proxy bound to the MonthInfoDateService .ajax path; it adds no methods, so calls go through
 * whatever PageServiceProxy itself provides.
 */
namespace CarpaServer.Account.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class MonthInfoDateServiceProxy : PageServiceProxy { 
		public MonthInfoDateServiceProxy():
				base("CarpaServer/CarpaServer.Account.MonthInfoDateService.ajax") {
		}
	}
}
