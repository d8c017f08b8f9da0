using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BookLendBrrow page.
    /// </summary>
    public class BookLendBrrowServiceProxy : PageServiceProxy
    {
        public BookLendBrrowServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BookLendBrrowService.ajax")
        {
        }
    }
}
