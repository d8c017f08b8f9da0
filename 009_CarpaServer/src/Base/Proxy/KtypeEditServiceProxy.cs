using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the base-info edit page CarpaServer.Base.KtypeEditService (its page action is CarpaClient.Base.KtypeEditAction).
    /// </summary>
    public class KtypeEditServiceProxy : PageServiceProxy
    {
        public KtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.KtypeEditService.ajax") { }

        public IList GetKtypeCustomFields()
        {
            return Invoke<IList>("GetKtypeCustomFields", new HashObject());
        }

        public void GetKtypeCustomInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetKtypeCustomInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public void CheckBaseInfo(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess);
        }

        public bool HasSL(string ktypeid)
        {
            return Invoke<bool>("HasSL", new HashObject(new string[] {"ktypeid"}, ktypeid));
        }

        public IList GetMenInfo(int mode, string name)
        {
            return Invoke<IList>("GetMenInfo", new HashObject(new string[] {"mode", "name"}, new object[] {mode, name}));
        }

        public void SaveKtypeDataCreate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveKtypeDataCreate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveKtypeDataModify(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveKtypeDataModify", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveKtypeCustomInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveKtypeCustomInfo", new HashObject(new string[] {"data"}, data), onSuccess);
        }
    }
}
