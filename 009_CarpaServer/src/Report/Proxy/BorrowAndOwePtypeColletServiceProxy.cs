using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's BorrowAndOwePtypeCollet page.
    /// </summary>
    public class BorrowAndOwePtypeColletServiceProxy : PageServiceProxy
    {
        public BorrowAndOwePtypeColletServiceProxy()
            : base("CarpaServer/CarpaServer.Report.BorrowAndOwePtypeColletService.ajax")
        {
        }
    }
}
