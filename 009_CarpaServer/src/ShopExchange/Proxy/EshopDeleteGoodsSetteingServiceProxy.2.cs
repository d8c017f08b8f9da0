/*
 * Wraps the EshopDeleteGoodsSetteingService ajax endpoint with a single callback-only call that
 * sends a usercode and reports an int through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopDeleteGoodsSetteingServiceProxy : Carpa.Net.PageServiceProxy
    {
        public EshopDeleteGoodsSetteingServiceProxy() : 
                base("CarpaServer/CarpaServer.ShopExchange.EshopDeleteGoodsSetteingService.ajax")
        {
        }
        
        public void DeleteGoodsSetting(string usercode, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string[] names = new string[] { 
                    "usercode",
                 };
            object[] values = new object[] { 
                    usercode,
                 };
            // No returning overload exists, so the int result cannot be read directly from the
            // call.
            base.Invoke<int>("DeleteGoodsSetting", new HashObject(names, values), onSuccess);
        }
    }
}
