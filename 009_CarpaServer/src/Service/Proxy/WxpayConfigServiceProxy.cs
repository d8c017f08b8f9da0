/*
 * Exposes the WxpayConfigService endpoint as typed methods over the inherited Invoke, each sending
 * an operation name plus a HashObject of named arguments. ClearPosConfigInfo and Save are declared
 * System.Void and use the non-generic Invoke and handler, so no value comes back.
 * CheckPosPayRelation and CheckDefaultPay return an IHashObject, either through a callback or as a
 * direct return value.
 */
namespace CarpaServer.Service.Proxy {
    using System;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Service.Proxy.WxpayConfigServiceProxy.
    /// </class>
    public class WxpayConfigServiceProxy : PageServiceProxy {

        /// <summary>
        /// Every call below goes through the base, which is given this relative service path.
        /// </summary>
        public WxpayConfigServiceProxy() : base("CarpaServer/CarpaServer.Service.WxpayConfigService.ajax") {
        }
    
        /// <method name="ClearPosConfigInfo" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="System.Void">
        public void ClearPosConfigInfo(System.String paycongfigid, WebServiceSucceedEventHandler onSuccess) {
            // The argument key is the literal paycongfigid exactly as written, and requests carry
            // this string whatever the C# parameter is called.
            this.Invoke("ClearPosConfigInfo", new HashObject(new String[] { "paycongfigid" }, new Object[] { paycongfigid }), onSuccess);
        }
        
        /// <method name="CheckPosPayRelation" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="Carpa.Collections.IHashObject">
        public void CheckPosPayRelation(System.Int32 posid, System.Int32 paytype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // posid and paytype are Int32 values boxed into the Object array. This overload
            // returns at once, and the IHashObject arrives through onSuccess.
            this.Invoke<IHashObject>("CheckPosPayRelation", new HashObject(new String[] { "posid", "paytype" }, new Object[] { posid, paytype }), onSuccess);
        }
        
        /// <method name="CheckPosPayRelation" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="Carpa.Collections.IHashObject">
        public IHashObject CheckPosPayRelation(System.Int32 posid, System.Int32 paytype) {
            // Blocking counterpart of the overload above: the IHashObject comes back as the return
            // value of Invoke.
            return this.Invoke<IHashObject>("CheckPosPayRelation", new HashObject(new String[] { "posid", "paytype" }, new Object[] { posid, paytype }));
        }
        
        /// <method name="CheckDefaultPay" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="Carpa.Collections.IHashObject">
        public void CheckDefaultPay(System.Int32 paytype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // paytype is boxed and sent under the key paytype, and the IHashObject reply is
            // delivered to onSuccess.
            this.Invoke<IHashObject>("CheckDefaultPay", new HashObject(new String[] { "paytype" }, new Object[] { paytype }), onSuccess);
        }
        
        /// <method name="CheckDefaultPay" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="Carpa.Collections.IHashObject">
        public IHashObject CheckDefaultPay(System.Int32 paytype) {
            return this.Invoke<IHashObject>("CheckDefaultPay", new HashObject(new String[] { "paytype" }, new Object[] { paytype }));
        }
        
        /// <method name="Save" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.WxpayConfigService.ajax" returnType="System.Void">
        public void Save(IHashObject config, WebServiceSucceedEventHandler onSuccess) {
            // The config object is sent whole under the single key config. There is no blocking
            // overload, so callers that must wait have to continue inside onSuccess.
            this.Invoke("Save", new HashObject(new String[] { "config" }, new Object[] { config }), onSuccess);
        }
    }
    
}
