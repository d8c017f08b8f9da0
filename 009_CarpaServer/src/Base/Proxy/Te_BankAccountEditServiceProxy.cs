/*
 * Client proxy for one remote Save call. The constructor fixes the service path, and Save sends
 * data under the key "data" and hands the int result to onSuccess.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy {
    public class Te_BankAccountEditServiceProxy : PageServiceProxy  {
        public Te_BankAccountEditServiceProxy() : base("CarpaServer/CarpaServer.Base.Te_BankAccountEditService.ajax") {
        }
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            string methodName = "Save";
            string[] argNames = new string[] { "data" };
            object[] argValues = new object[] { data };
            base.Invoke<int>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
