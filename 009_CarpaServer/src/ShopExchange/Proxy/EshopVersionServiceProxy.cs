/*
 * Calls one remote service path for two string results, a login URL and a charge URL. Neither call
 * takes arguments, so each sends an empty HashObject and hands the string to onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopVersionServiceProxy : PageServiceProxy
    {


        public EshopVersionServiceProxy()
            : base("CarpaServer/CarpaServer.ShopExchange.EshopVersionService.ajax")
        {

        }
        public void loginUrl(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("loginUrl", new HashObject(), onSuccess);
        }
        public void chargeUrl(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("chargeUrl", new HashObject(), onSuccess);
        }
    }
}
