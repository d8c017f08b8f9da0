using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.LimitUserRenameService, as the client page that uses it calls it.
    /// </summary>
    public class LimitUserRenameServiceProxy : PageServiceProxy
    {
        public LimitUserRenameServiceProxy() : base("CarpaServer/CarpaServer.Base.LimitUserRenameService.ajax") { }

        public void Rename(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Rename", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
