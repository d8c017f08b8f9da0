/*
 * Declares two proxies without methods; each only passes its address, built as CarpaServer/ plus
 * the server class's full name plus .ajax, to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy {
    public class SalesReceiptsListServiceProxy : PageServiceProxy
    {
        public SalesReceiptsListServiceProxy () : base ("CarpaServer/CarpaServer.Sale.SalesReceiptsListService.ajax") {}
    }
    public class SaleOrderProcessServiceProxy : PageServiceProxy
    {
        public SaleOrderProcessServiceProxy () : base ("CarpaServer/CarpaServer.Sale.SaleOrderProcessService.ajax") {}
    }
}
