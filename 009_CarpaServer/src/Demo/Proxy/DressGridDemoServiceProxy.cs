/*
 * Proxy fixed to the DressGridDemoService .ajax path; it declares no calls beyond what
 * PageServiceProxy provides.
 */
namespace CarpaServer.Demo.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class DressGridDemoServiceProxy : PageServiceProxy { 
		public DressGridDemoServiceProxy():
				base("CarpaServer/CarpaServer.Demo.DressGridDemoService.ajax") {
		}
	}
}
