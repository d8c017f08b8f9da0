using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.PosAccreditRightService, as the client page that uses it calls it.
    /// </summary>
    public class PosAccreditRightServiceProxy : PageServiceProxy
    {
        public PosAccreditRightServiceProxy() : base("CarpaServer/CarpaServer.Base.PosAccreditRightService.ajax") { }

        public void GetService(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("GetService", new HashObject(), onSuccess);
        }

        public void SetBaseRight(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SetBaseRight", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void IsSonNuber(string typeid, string baseName, string baseIdName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IsSonNuber", new HashObject(new string[] {"typeid", "baseName", "baseIdName"}, new object[] {typeid, baseName, baseIdName}), onSuccess);
        }
    }
}
