using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.EtypeEditService (its page action is CarpaClient.Base.EtypeEditAction).
    /// </summary>
    public class EtypeEditServiceProxy : PageServiceProxy
    {
        public EtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.EtypeEditService.ajax") { }

        public IList GetEtypeCustomFields()
        {
            return Invoke<IList>("GetEtypeCustomFields", new HashObject());
        }

        public void GetEtypeCustomInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetEtypeCustomInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void CheckBaseInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("CheckBaseInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public IList GetMenInfo(int mode, string name)
        {
            return Invoke<IList>("GetMenInfo", new HashObject(new string[] {"mode", "name"}, new object[] {mode, name}));
        }

        public string GetSalePlanOfDtypeId(string dtypeid)
        {
            return Invoke<string>("GetSalePlanOfDtypeId", new HashObject(new string[] {"dtypeid"}, dtypeid));
        }

        public void SaveEtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveEtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveEtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveEtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveEtypeCustomInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveEtypeCustomInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
