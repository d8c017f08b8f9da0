/*
 * Client proxy for the Te_BankAccountQueryService ajax path. DoDeleted forwards one parameter
 * object through the base Invoke and returns an int reply to the caller's callback.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    public class Te_BankAccountQueryServiceProxy : PageServiceProxy {
        public Te_BankAccountQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Base.Te_BankAccountQueryService.ajax") { }
        /// <summary>
        /// par is stored under the key "par"; the reply comes back typed as int and goes to
        /// onSuccess, not as a return value.
        /// </summary>
        public void DoDeleted(Carpa.Collections.IHashObject par,Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("DoDeleted", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "par"
                    },new object []{
                        par
                    }), onSuccess);
        }
    }
}
