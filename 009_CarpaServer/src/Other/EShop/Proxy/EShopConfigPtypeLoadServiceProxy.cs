using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EShopConfigPtypeLoad page.
    /// </summary>
    public class EShopConfigPtypeLoadServiceProxy : PageServiceProxy
    {
        public EShopConfigPtypeLoadServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EShopConfigPtypeLoadService.ajax")
        {
        }

        public void UpdateEshopPtype(System.Collections.IList list, bool upDateOnLine, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("UpdateEshopPtype", new Carpa.Collections.HashObject(new string[] { "list", "upDateOnLine" }, new object[] { list, upDateOnLine }), onSuccess);
        }
    }
}
