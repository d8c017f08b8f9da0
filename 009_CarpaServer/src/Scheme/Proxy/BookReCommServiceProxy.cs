using Carpa.Net;

namespace CarpaServer.Scheme.Proxy
{
    /// <summary>
    /// The page service of the client's BookReComm page.
    /// </summary>
    public class BookReCommServiceProxy : PageServiceProxy
    {
        public BookReCommServiceProxy()
            : base("CarpaServer/CarpaServer.Scheme.BookReCommService.ajax")
        {
        }
    }
}
