using Carpa.Net;

namespace CarpaServer.WeiXinPublic.Proxy
{
    /// <summary>
    /// The page service of the client's WxCardWhiteListSet page.
    /// </summary>
    public class WxCardWhiteListSetServiceProxy : PageServiceProxy
    {
        public WxCardWhiteListSetServiceProxy()
            : base("CarpaServer/CarpaServer.WeiXinPublic.WxCardWhiteListSetService.ajax")
        {
        }

        public void SetWhiteList(Carpa.Collections.IHashObject hash)
        {
            base.Invoke("SetWhiteList", new Carpa.Collections.HashObject(new string[] { "hash" }, new object[] { hash }));
        }
    }
}
