using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ItemSaleBillPage page.
    /// </summary>
    public class ItemSaleBillPageServiceProxy : PageServiceProxy
    {
        public ItemSaleBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ItemSaleBillPageService.ajax")
        {
        }
    }
}
