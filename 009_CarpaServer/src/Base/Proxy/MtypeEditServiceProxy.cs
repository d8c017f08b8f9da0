using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.MtypeEditService (its page action is CarpaClient.Base.MtypeEditAction).
    /// </summary>
    public class MtypeEditServiceProxy : PageServiceProxy
    {
        public MtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.MtypeEditService.ajax") { }

        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void SaveMtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveMtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveMtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveMtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
