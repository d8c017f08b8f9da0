/*
 * Calls the Te_MonthProcService ajax endpoint and returns results only through success callbacks.
 * GetCurrentPeriod sends a stypeid string and gets a hash object back, while Process sends a hash
 * object and gets a list back.
 */
namespace CarpaServer.AC.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class Te_MonthProcServiceProxy : PageServiceProxy {
        public Te_MonthProcServiceProxy() : base("CarpaServer/CarpaServer.AC.Te_MonthProcService.ajax") {
        }

        /// <summary>
        /// The stypeid string is sent as-is under the key "stypeid".
        /// </summary>
        public void GetCurrentPeriod(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "stypeid" };
            object[] args = new object[] { stypeid };
            base.Invoke<IHashObject>("GetCurrentPeriod", new HashObject(names, args), onSuccess, null);
        }

        public void Process(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
            string[] names = new string[] { "data" };
            object[] args = new object[] { data };
            base.Invoke<IList>("Process", new HashObject(names, args), onSuccess, null);
        }
    }
}
