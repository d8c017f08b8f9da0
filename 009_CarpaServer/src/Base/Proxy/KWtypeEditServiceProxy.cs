using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.KWtypeEditService (its page action is CarpaClient.Base.KWtypeEditAction).
    /// </summary>
    public class KWtypeEditServiceProxy : PageServiceProxy
    {
        public KWtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.KWtypeEditService.ajax") { }

        public void CheckBaseInfo(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveKWtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveKWtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveKWtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveKWtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
