/*
 * Proxy with one SaveData call that wraps a hash object under "data" and reports an int through
 * the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class OperationSortEditServiceProxy : PageServiceProxy {

        public OperationSortEditServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Base.OperationSortEditService.ajax") {
        }

        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string __methodName = "SaveData";
            string[] __paramNames = new string[] { "data" };
            object[] __paramValues = new object[] { data };

            // The int result goes only to onSuccess, since there is no returning overload.
            Invoke<int>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
