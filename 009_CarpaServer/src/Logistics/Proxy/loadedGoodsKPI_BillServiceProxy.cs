/*
 * Binds a PageServiceProxy to the loadedGoodsKPI_BillService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Logistics.Proxy
{
    public class loadedGoodsKPI_BillServiceProxy : PageServiceProxy
    {
        public loadedGoodsKPI_BillServiceProxy():
            base("CarpaServer/CarpaServer.Logistics.loadedGoodsKPI_BillService.ajax")
		{
		}
    }
}
