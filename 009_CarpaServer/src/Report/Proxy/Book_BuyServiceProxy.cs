using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's Book_Buy page.
    /// </summary>
    public class Book_BuyServiceProxy : PageServiceProxy
    {
        public Book_BuyServiceProxy()
            : base("CarpaServer/CarpaServer.Report.Book_BuyService.ajax")
        {
        }
    }
}
