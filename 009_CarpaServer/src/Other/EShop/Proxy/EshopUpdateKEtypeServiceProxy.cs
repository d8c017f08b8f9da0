using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EshopUpdateKEtype page.
    /// </summary>
    public class EshopUpdateKEtypeServiceProxy : PageServiceProxy
    {
        public EshopUpdateKEtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EshopUpdateKEtypeService.ajax")
        {
        }

        public bool CheckBaseInfo(string sgl, string typeid)
        {
            return base.Invoke<bool>("CheckBaseInfo", new Carpa.Collections.HashObject(new string[] { "sgl", "typeid" }, new object[] { sgl, typeid }));
        }

        public void UpdateBaseInfo(System.Collections.IList list, string cachekey, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("UpdateBaseInfo", new Carpa.Collections.HashObject(new string[] { "list", "cachekey" }, new object[] { list, cachekey }), onSuccess);
        }
    }
}
