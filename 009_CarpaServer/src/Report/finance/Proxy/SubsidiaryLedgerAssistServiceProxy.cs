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

        public System.Collections.IList GetAccountData(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("GetAccountData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public System.Collections.IEnumerable GetFilterData(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IEnumerable>("GetFilterData", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }
    }
}
