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

        public Carpa.Collections.IHashObject CanActive(bool active)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CanActive", new Carpa.Collections.HashObject(new string[] { "active" }, new object[] { active }));
        }

        public void GetAccount(int loginmode, string password, string name, string virPath, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccount", new Carpa.Collections.HashObject(new string[] { "loginmode", "password", "name", "virPath" }, new object[] { loginmode, password, name, virPath }), onSuccess);
        }

        public void GetNetStatus(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("GetNetStatus", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
