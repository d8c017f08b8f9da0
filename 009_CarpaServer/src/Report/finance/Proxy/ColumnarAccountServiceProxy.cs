using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's ColumnarAccount page.
    /// </summary>
    public class ColumnarAccountServiceProxy : PageServiceProxy
    {
        public ColumnarAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.ColumnarAccountService.ajax")
        {
        }
    }
}
