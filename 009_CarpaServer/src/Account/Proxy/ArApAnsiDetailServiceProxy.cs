/*
 * Proxy for the ArApAnsiDetailService. GetPreTotal sends the caller's query parameters as one hash
 * object under the key "queryParams". It passes null as Invoke's last argument and hands the hash
 * object it gets back to onSuccess.
 */
namespace CarpaServer.Account.Proxy
{
    using System.Runtime.CompilerServices;
    using Carpa.Collections;
    using Carpa.Net;

    public class ArApAnsiDetailServiceProxy : PageServiceProxy
    {
        public ArApAnsiDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApAnsiDetailService.ajax")
        {
        }

        public void GetPreTotal(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string functionName = "GetPreTotal";
            string[] propertyNames = new string[] { "queryParams" };
            object[] propertyValues = new object[] { queryParams };
            base.Invoke<IHashObject>(functionName, new HashObject(propertyNames, propertyValues), onSuccess, null);
        }
    }
}
