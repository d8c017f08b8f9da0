/*
 * Three proxies that only bind service paths under CarpaServer.PH: PtypeQrySendListService,
 * NBPHBtypeOrderListService and AddPtypeForPHService. None adds methods, so each relies on
 * PageServiceProxy.
 */
namespace CarpaServer.PH.Proxy { 
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Carpa.Collections;
	using global::Carpa.Net;

	public class PtypeQrySendListServiceProxy : PageServiceProxy { 
		public PtypeQrySendListServiceProxy():
				base("CarpaServer/CarpaServer.PH.PtypeQrySendListService.ajax") {
		}
	}

	/// <summary>
	/// Each class stands alone and targets only the path set in its own constructor.
	/// </summary>
	public class NBPHBtypeOrderListServiceProxy : PageServiceProxy { 
		public NBPHBtypeOrderListServiceProxy():
				base("CarpaServer/CarpaServer.PH.NBPHBtypeOrderListService.ajax") {
		}
	}

	public class AddPtypeForPHServiceProxy : PageServiceProxy { 
		public AddPtypeForPHServiceProxy():
				base("CarpaServer/CarpaServer.PH.AddPtypeForPHService.ajax") {
		}
	}
}
