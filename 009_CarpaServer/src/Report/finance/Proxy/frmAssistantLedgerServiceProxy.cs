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

        public System.Collections.IEnumerable GetFilterData(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IEnumerable>("GetFilterData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }
    }
}
