using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.LXtypeEditService (its page action is CarpaClient.Base.LXtypeEditAction).
    /// </summary>
    public class LXtypeEditServiceProxy : PageServiceProxy
    {
        public LXtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.LXtypeEditService.ajax") { }

        public void SaveLXtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveLXtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveLXtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveLXtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
