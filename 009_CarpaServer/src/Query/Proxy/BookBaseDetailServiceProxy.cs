using Carpa.Net;

namespace CarpaServer.Query.Proxy
{
    /// <summary>
    /// The page service of the client's BookBaseDetail page.
    /// </summary>
    public class BookBaseDetailServiceProxy : PageServiceProxy
    {
        public BookBaseDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Query.BookBaseDetailService.ajax")
        {
        }
    }
}
