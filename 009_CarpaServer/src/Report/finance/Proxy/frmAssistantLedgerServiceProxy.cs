using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's frmAssistantLedger page.
    /// </summary>
    public class frmAssistantLedgerServiceProxy : PageServiceProxy
    {
        public frmAssistantLedgerServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.frmAssistantLedgerService.ajax")
        {
        }
    }
}
