using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.PPtypeEditService (its page action is CarpaClient.Base.PPtypeEditAction).
    /// </summary>
    public class PPtypeEditServiceProxy : PageServiceProxy
    {
        public PPtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.PPtypeEditService.ajax") { }

        public void CheckBaseInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("CheckBaseInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SavePPtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SavePPtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SavePPtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavePPtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
