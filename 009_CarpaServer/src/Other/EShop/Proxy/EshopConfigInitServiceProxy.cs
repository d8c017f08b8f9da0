using Carpa.Net;

namespace CarpaServer.Other.EShop.Proxy
{
    /// <summary>
    /// The page service of the client's EshopConfigInit page.
    /// </summary>
    public class EshopConfigInitServiceProxy : PageServiceProxy
    {
        public EshopConfigInitServiceProxy()
            : base("CarpaServer/CarpaServer.Other.EShop.EshopConfigInitService.ajax")
        {
        }

        public void FreightDownload(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("FreightDownload", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
