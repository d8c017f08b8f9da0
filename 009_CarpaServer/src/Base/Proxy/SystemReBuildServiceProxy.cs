using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.SystemReBuildService, as the client page that uses it calls it.
    /// </summary>
    public class SystemReBuildServiceProxy : PageServiceProxy
    {
        public SystemReBuildServiceProxy() : base("CarpaServer/CarpaServer.Base.SystemReBuildService.ajax") { }

        public void SystemReBuild(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SystemReBuild", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SetInitOver()
        {
            Invoke("SetInitOver", new HashObject());
        }

        public void CanSaleDraftS(string flag, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CanSaleDraftS", new HashObject(new string[] { "flag" }, new object[] { flag }), onSuccess);
        }
    }
}
