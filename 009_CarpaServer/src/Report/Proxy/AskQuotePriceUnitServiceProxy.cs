using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AskQuotePriceUnit page.
    /// </summary>
    public class AskQuotePriceUnitServiceProxy : PageServiceProxy
    {
        public AskQuotePriceUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AskQuotePriceUnitService.ajax")
        {
        }

        public int DoAskQuotePriceManagementProc(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("DoAskQuotePriceManagementProc", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void DoAskQuotePriceManagementProc(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DoAskQuotePriceManagementProc", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public bool IsAskQuoteDeleted(string vchcode)
        {
            return base.Invoke<bool>("IsAskQuoteDeleted", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
