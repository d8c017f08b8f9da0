using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GetAndReturnProfitsSet page.
    /// </summary>
    public class GetAndReturnProfitsSetServiceProxy : PageServiceProxy
    {
        public GetAndReturnProfitsSetServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GetAndReturnProfitsSetService.ajax")
        {
        }

        public void BeforeSave(int vchcode)
        {
            base.Invoke("BeforeSave", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public Carpa.Collections.IHashObject CheckSave(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckSave", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void Save(object item)
        {
            base.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "item" }, new object[] { item }));
        }

        public void SaveHead(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveHead", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
