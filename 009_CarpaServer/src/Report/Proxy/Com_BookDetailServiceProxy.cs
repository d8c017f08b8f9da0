using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's Com_BookDetail page.
    /// </summary>
    public class Com_BookDetailServiceProxy : PageServiceProxy
    {
        public Com_BookDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.Com_BookDetailService.ajax")
        {
        }
    }
}
