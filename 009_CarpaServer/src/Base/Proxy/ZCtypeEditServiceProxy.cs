using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's ZCtypeEdit page.
    /// </summary>
    public class ZCtypeEditServiceProxy : PageServiceProxy
    {
        public ZCtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ZCtypeEditService.ajax")
        {
        }

        public void CheckBaseInfo(object data, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("CheckBaseInfo", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveZCtypeDataCreate(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveZCtypeDataCreate", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveZCtypeDataModify(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveZCtypeDataModify", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
