using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.ZtypeEditService (its page action is CarpaClient.Base.ZtypeEditAction).
    /// </summary>
    public class ZtypeEditServiceProxy : PageServiceProxy
    {
        public ZtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.ZtypeEditService.ajax") { }

        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void SaveZtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveZtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveZtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveZtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
