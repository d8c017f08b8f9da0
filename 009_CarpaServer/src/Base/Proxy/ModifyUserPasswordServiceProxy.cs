using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.ModifyUserPasswordService, as the client page that uses it calls it.
    /// </summary>
    public class ModifyUserPasswordServiceProxy : PageServiceProxy
    {
        public ModifyUserPasswordServiceProxy() : base("CarpaServer/CarpaServer.Base.ModifyUserPasswordService.ajax") { }

        public void CheckPassword(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("CheckPassword", new HashObject(), onSuccess);
        }

        public void SavePassword(string password, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("SavePassword", new HashObject(new string[] {"password"}, password), onSuccess);
        }
    }
}
