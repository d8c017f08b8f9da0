using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccountWLFXBtype page.
    /// </summary>
    public class AccountWLFXBtypeServiceProxy : PageServiceProxy
    {
        public AccountWLFXBtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccountWLFXBtypeService.ajax")
        {
        }

        public void UnitAllAnalyBtype(Carpa.Collections.IHashObject pageParams, Carpa.Collections.IHashObject result, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UnitAllAnalyBtype", new Carpa.Collections.HashObject(new string[] { "pageParams", "result" }, new object[] { pageParams, result }), onSuccess);
        }

        public void UnitAnalyBtype(Carpa.Collections.IHashObject pageParams1, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UnitAnalyBtype", new Carpa.Collections.HashObject(new string[] { "pageParams1" }, new object[] { pageParams1 }), onSuccess);
        }
    }
}
