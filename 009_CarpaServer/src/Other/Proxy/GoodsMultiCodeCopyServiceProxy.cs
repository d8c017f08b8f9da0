using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsMultiCodeCopy page.
    /// </summary>
    public class GoodsMultiCodeCopyServiceProxy : PageServiceProxy
    {
        public GoodsMultiCodeCopyServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GoodsMultiCodeCopyService.ajax")
        {
        }

        public void CodeCopyPtype(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CodeCopyPtype", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
