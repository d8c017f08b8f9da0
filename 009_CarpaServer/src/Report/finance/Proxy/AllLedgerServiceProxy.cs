using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's AllLedger page.
    /// </summary>
    public class AllLedgerServiceProxy : PageServiceProxy
    {
        public AllLedgerServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.AllLedgerService.ajax")
        {
        }
    }
}
