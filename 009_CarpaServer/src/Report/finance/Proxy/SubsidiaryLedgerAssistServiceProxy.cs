using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's SubsidiaryLedgerAssist page.
    /// </summary>
    public class SubsidiaryLedgerAssistServiceProxy : PageServiceProxy
    {
        public SubsidiaryLedgerAssistServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.SubsidiaryLedgerAssistService.ajax")
        {
        }
    }
}
