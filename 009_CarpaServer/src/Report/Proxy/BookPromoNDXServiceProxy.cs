using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BookPromoNDX page.
    /// </summary>
    public class BookPromoNDXServiceProxy : PageServiceProxy
    {
        public BookPromoNDXServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BookPromoNDXService.ajax")
        {
        }
    }
}
