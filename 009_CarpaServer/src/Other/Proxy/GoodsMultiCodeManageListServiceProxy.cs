using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsMultiCodeManageList page.
    /// </summary>
    public class GoodsMultiCodeManageListServiceProxy : PageServiceProxy
    {
        public GoodsMultiCodeManageListServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GoodsMultiCodeManageListService.ajax")
        {
        }

        public void UpdatePcode(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("UpdatePcode", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }
    }
}
