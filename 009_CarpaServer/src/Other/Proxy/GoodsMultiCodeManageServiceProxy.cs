using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsMultiCodeManage page.
    /// </summary>
    public class GoodsMultiCodeManageServiceProxy : PageServiceProxy
    {
        public GoodsMultiCodeManageServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GoodsMultiCodeManageService.ajax")
        {
        }

        public void UpdatePcode(Carpa.Collections.IHashObject p, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("UpdatePcode", new Carpa.Collections.HashObject(new string[] { "p" }, new object[] { p }), onSuccess);
        }
    }
}
