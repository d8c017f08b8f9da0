using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's AccountManage page.
    /// </summary>
    public class AccountManageServiceProxy : PageServiceProxy
    {
        public AccountManageServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.AccountManageService.ajax")
        {
        }

        public void ChangeActive(string realdbname, int arg1, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("ChangeActive", new Carpa.Collections.HashObject(new string[] { "realdbname", "arg1" }, new object[] { realdbname, arg1 }), onSuccess);
        }

        public string GetTradeVersion(string database)
        {
            return base.Invoke<string>("GetTradeVersion", new Carpa.Collections.HashObject(new string[] { "database" }, new object[] { database }));
        }
    }
}
