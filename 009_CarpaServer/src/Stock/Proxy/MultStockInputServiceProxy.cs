/*
 * Client proxy that only passes the MultStockInputService ajax path to its base class.
 */
namespace CarpaServer.Stock.Proxy{
    using Carpa.Collections;
    using Carpa.Net;

    public class MultStockInputServiceProxy : PageServiceProxy
    {

        public MultStockInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.MultStockInputService.ajax")
        {
        }
    }
}
