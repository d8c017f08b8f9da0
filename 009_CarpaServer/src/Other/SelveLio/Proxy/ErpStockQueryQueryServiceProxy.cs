using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's ErpStockQueryQuery page.
    /// </summary>
    public class ErpStockQueryQueryServiceProxy : PageServiceProxy
    {
        public ErpStockQueryQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.ErpStockQueryQueryService.ajax")
        {
        }
    }
}
