using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.RtypeEditService (its page action is CarpaClient.Base.RtypeEditAction).
    /// </summary>
    public class RtypeEditServiceProxy : PageServiceProxy
    {
        public RtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.RtypeEditService.ajax") { }

        public IList GetRtypeCustomFields()
        {
            return Invoke<IList>("GetRtypeCustomFields", new HashObject());
        }

        public void GetRtypeCustomInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetRtypeCustomInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void CheckBaseInfo(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveRtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveRtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveRtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveRtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveRtypeCustomInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveRtypeCustomInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
