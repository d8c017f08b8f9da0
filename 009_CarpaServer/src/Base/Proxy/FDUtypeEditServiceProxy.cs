using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's FDUtypeEdit page.
    /// </summary>
    public class FDUtypeEditServiceProxy : PageServiceProxy
    {
        public FDUtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.FDUtypeEditService.ajax")
        {
        }

        public void SaveFDUtypeDataCreate(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveFDUtypeDataCreate", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveFDUtypeDataModify(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveFDUtypeDataModify", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
