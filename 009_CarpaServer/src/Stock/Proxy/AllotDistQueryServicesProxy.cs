/*
 * Declares two proxies that add no calls; each only hands the PageServiceProxy base its
 * CarpaServer.Stock service path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class AllotDistQueryStockSelectorServiceProxy: Carpa.Net.PageServiceProxy{
        public AllotDistQueryStockSelectorServiceProxy():base("CarpaServer/CarpaServer.Stock.AllotDistQueryStockSelectorService.ajax"){}
    }

    public class AllotDistQueryLineServiceProxy: Carpa.Net.PageServiceProxy{
        public AllotDistQueryLineServiceProxy():base("CarpaServer/CarpaServer.Stock.AllotDistQueryLineService.ajax"){}
    }
}
