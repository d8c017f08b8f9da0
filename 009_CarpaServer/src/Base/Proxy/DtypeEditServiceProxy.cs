using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.DtypeEditService (its page action is CarpaClient.Base.DtypeEditAction).
    /// </summary>
    public class DtypeEditServiceProxy : PageServiceProxy
    {
        public DtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.DtypeEditService.ajax") { }

        public IList GetDtypeCustomFields()
        {
            return Invoke<IList>("GetDtypeCustomFields", new HashObject());
        }

        public void GetDtypeCustomInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetDtypeCustomInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void SaveDtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveDtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveDtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveDtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveDtypeCustomInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveDtypeCustomInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
