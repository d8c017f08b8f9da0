using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the goods bill pages' form action (GoodsBasePageAction.Service).
    /// </summary>
    public class GoodsBasePageServiceProxy : PageServiceProxy
    {
        public GoodsBasePageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.GoodsBasePageService.ajax")
        {
        }
    }
}
