/*
 * Declares three page service proxies, each bound only to its own service path under
 * CarpaServer.Repair. The file name matches none of the classes, so search by class name to find
 * them.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy {
	public class WxStockStatusLineServiceProxy : PageServiceProxy {

		public WxStockStatusLineServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxStockStatusLineService.ajax") { }
	}

	public class WxStockDistributingLineServiceProxy : PageServiceProxy{

		public WxStockDistributingLineServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxStockDistributingLineService.ajax") { }
	}

	public class InOutStockTotalListServiceProxy : PageServiceProxy {

		public InOutStockTotalListServiceProxy() : base("CarpaServer/CarpaServer.Repair.InOutStockTotalListService.ajax") { }
	}
}
