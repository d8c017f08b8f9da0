using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BookResaleGoods page.
    /// </summary>
    public class BookResaleGoodsServiceProxy : PageServiceProxy
    {
        public BookResaleGoodsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BookResaleGoodsService.ajax")
        {
        }
    }
}
