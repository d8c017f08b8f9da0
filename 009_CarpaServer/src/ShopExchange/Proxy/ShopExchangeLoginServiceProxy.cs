/*
 * Client proxy with a single asynchronous call, PorductRegister, which forwards the parashash hash
 * object under the key parashash and passes the IHashObject reply to onSuccess.
 */
namespace CarpaServer.ShopExchange.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class ShopExchangeLoginServiceProxy : PageServiceProxy
    {

        public ShopExchangeLoginServiceProxy()
            : base("CarpaServer/CarpaServer.ShopExchange.ShopExchangeLoginService.ajax")
        {
        }
        
        public void PorductRegister( IHashObject parashash ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("PorductRegister", new HashObject(new string[] { "parashash" }, new object[] { parashash }), onSuccess, null);
        }
    }
}
