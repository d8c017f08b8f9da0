/*
 * Sends one hash object through SaveAcTable to the AccountTableEdtService ajax endpoint and gives
 * the bool reply to a success callback.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AccountTableEdtServiceProxy : PageServiceProxy {
        public AccountTableEdtServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTableEdtService.ajax") {
        }

        public void SaveAcTable(IHashObject hashObject, WebServiceSucceedEventHandler<bool> onSuccess) {
            // The key sent is "hashObject", the same as the parameter's own name.
            string[] names = new string[] { "hashObject" };
            object[] args = new object[] { hashObject };
            base.Invoke<bool>("SaveAcTable", new HashObject(names, args), onSuccess, null);
        }
    }
}
