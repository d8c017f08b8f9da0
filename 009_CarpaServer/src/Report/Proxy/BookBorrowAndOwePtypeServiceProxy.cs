using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BookBorrowAndOwePtype page.
    /// </summary>
    public class BookBorrowAndOwePtypeServiceProxy : PageServiceProxy
    {
        public BookBorrowAndOwePtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BookBorrowAndOwePtypeService.ajax")
        {
        }
    }
}
