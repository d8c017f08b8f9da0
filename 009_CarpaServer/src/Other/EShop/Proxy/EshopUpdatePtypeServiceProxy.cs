using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EshopUpdatePtype page.
    /// </summary>
    public class EshopUpdatePtypeServiceProxy : PageServiceProxy
    {
        public EshopUpdatePtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EshopUpdatePtypeService.ajax")
        {
        }

        public bool CheckBaseInfo(string ptypeID)
        {
            return base.Invoke<bool>("CheckBaseInfo", new Carpa.Collections.HashObject(new string[] { "ptypeID" }, new object[] { ptypeID }));
        }

        public void GetGridDataSource(string arg0, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetGridDataSource", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }), onSuccess);
        }

        public void UpdatePtype(System.Collections.IList list2, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("UpdatePtype", new Carpa.Collections.HashObject(new string[] { "list2" }, new object[] { list2 }), onSuccess);
        }
    }
}
