using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ItemSaleOrderSelect page.
    /// </summary>
    public class ItemSaleOrderSelectServiceProxy : PageServiceProxy
    {
        public ItemSaleOrderSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ItemSaleOrderSelectService.ajax")
        {
        }
    }
}
