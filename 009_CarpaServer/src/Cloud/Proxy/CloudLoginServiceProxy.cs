using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's CloudLogin page.
    /// </summary>
    public class CloudLoginServiceProxy : PageServiceProxy
    {
        public CloudLoginServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.CloudLoginService.ajax")
        {
        }

        public void MasterLogin(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("MasterLogin", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
