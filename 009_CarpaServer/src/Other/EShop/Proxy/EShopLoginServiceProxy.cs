using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EShopLogin page.
    /// </summary>
    public class EShopLoginServiceProxy : PageServiceProxy
    {
        public EShopLoginServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EShopLoginService.ajax")
        {
        }

        public string appkey()
        {
            return base.Invoke<string>("appkey", new Carpa.Collections.HashObject());
        }

        public void loginUrl(Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("loginUrl", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
