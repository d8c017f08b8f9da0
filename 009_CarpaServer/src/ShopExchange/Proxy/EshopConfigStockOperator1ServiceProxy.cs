/*
 * Binds a proxy to the EshopConfigStockOperator1Service path and adds DoUpdateService. That call
 * sends the etypeids string and signals completion through a non-generic callback that carries no
 * result.
 */
namespace CarpaServer.ShopExchange.Proxy {
    using System;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;

    
    /// <summary>
    /// Proxy for CarpaServer.ShopExchange.Proxy.EshopConfigStockOperator1ServiceProxy.
    /// </class>
    public class EshopConfigStockOperator1ServiceProxy : PageServiceProxy {
        
        public EshopConfigStockOperator1ServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopConfigStockOperator1Service.ajax") {
        }
    
        /// <method name="DoUpdateService" version="0.0.0.0" namespace="CarpaServer.ShopExchange" url="CarpaServer/CarpaServer.ShopExchange.EshopConfigStockOperator1Service.ajax" returnType="System.Void">
        public void DoUpdateService(System.String etypeids, WebServiceSucceedEventHandler onSuccess) {
            // etypeids goes as one string value; the proxy neither splits nor validates it.
            this.Invoke("DoUpdateService", new HashObject(new String[] { "etypeids" }, new Object[] { etypeids }), onSuccess);
        }
    }
}
