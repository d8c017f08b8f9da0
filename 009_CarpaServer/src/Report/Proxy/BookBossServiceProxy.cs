using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BookBoss page.
    /// </summary>
    public class BookBossServiceProxy : PageServiceProxy
    {
        public BookBossServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BookBossService.ajax")
        {
        }
    }
}
