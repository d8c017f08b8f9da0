using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's uCashPrepare page.
    /// </summary>
    public class uCashPrepareServiceProxy : PageServiceProxy
    {
        public uCashPrepareServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.uCashPrepareService.ajax")
        {
        }
    }
}
