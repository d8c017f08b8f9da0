using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's CreatSelectAccount page.
    /// </summary>
    public class CreatSelectAccountServiceProxy : PageServiceProxy
    {
        public CreatSelectAccountServiceProxy()
            : base("CarpaServer/CarpaServer.Base.CreatSelectAccountService.ajax")
        {
        }

        public void AddSelectAccount(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("AddSelectAccount", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public bool DataExists(string dbName)
        {
            return base.Invoke<bool>("DataExists", new Carpa.Collections.HashObject(new string[] { "dbName" }, new object[] { dbName }));
        }
    }
}
