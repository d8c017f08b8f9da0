/*
 * Points a page service proxy at the EshopFreightDownloadService ajax endpoint and adds no calls
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopFreightDownloadServiceProxy : PageServiceProxy
    {
        public EshopFreightDownloadServiceProxy()
            : base("CarpaServer/CarpaServer.ShopExchange.EshopFreightDownloadService.ajax") { }
    }
}
