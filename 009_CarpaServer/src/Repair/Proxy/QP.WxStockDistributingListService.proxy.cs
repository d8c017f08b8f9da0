/*
 * Client proxy that only points PageServiceProxy at
 * CarpaServer.Repair.WxStockDistributingListService.ajax and declares no remote calls of its own.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy {
    public class WxStockDistributingListServiceProxy : PageServiceProxy {
        public WxStockDistributingListServiceProxy()
			: base("CarpaServer/CarpaServer.Repair.WxStockDistributingListService.ajax") {
        }
    }
}
