using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ItemStockQty page.
    /// </summary>
    public class ItemStockQtyServiceProxy : PageServiceProxy
    {
        public ItemStockQtyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ItemStockQtyService.ajax")
        {
        }
    }
}
