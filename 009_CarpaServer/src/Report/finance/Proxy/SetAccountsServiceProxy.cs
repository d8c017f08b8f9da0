using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's SetAccounts page.
    /// </summary>
    public class SetAccountsServiceProxy : PageServiceProxy
    {
        public SetAccountsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.SetAccountsService.ajax")
        {
        }

        public void ChangeGridData(string ftypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("ChangeGridData", new Carpa.Collections.HashObject(new string[] { "ftypeid" }, new object[] { ftypeid }), onSuccess);
        }

        public void GetAccountTree(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountTree", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void GetGridData(string multicolid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGridData", new Carpa.Collections.HashObject(new string[] { "multicolid" }, new object[] { multicolid }), onSuccess);
        }

        public Carpa.Collections.IHashObject SetAccounts(Carpa.Collections.IHashObject para)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SetAccounts", new Carpa.Collections.HashObject(new string[] { "para" }, new object[] { para }));
        }
    }
}
