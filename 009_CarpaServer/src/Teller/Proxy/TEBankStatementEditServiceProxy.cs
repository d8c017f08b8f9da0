/*
 * Binds a proxy to the TEBankStatementEditService path and adds doEdit, which sends one data
 * object and returns an Int32 result through a callback.
 */
namespace CarpaServer.Teller.Proxy {
    using System;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Teller.Proxy.TEBankStatementEditServiceProxy.
    /// </class>
    public class TEBankStatementEditServiceProxy : PageServiceProxy {

        public TEBankStatementEditServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEBankStatementEditService.ajax") {
        }
    
        /// <method name="doEdit" version="0.0.0.0" namespace="CarpaServer.Teller" url="CarpaServer/CarpaServer.Teller.TEBankStatementEditService.ajax" returnType="System.Int32">
        public void doEdit(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // There is no blocking overload, so the Int32 reply can only be read inside onSuccess;
            // data is nested whole under the key data.
            this.Invoke<Int32>("doEdit", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
        
    }
    
}
