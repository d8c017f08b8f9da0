/*
 * Client proxy for the OrderSelectService ajax path with one call, GetLoginUrl, which sends a
 * supplier name and hands the returned string to a callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class OrderSelectServiceProxy : PageServiceProxy
    {
        public OrderSelectServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.OrderSelectService.ajax")
        {
        }
        public void GetLoginUrl(string supplierName, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string operationName = "GetLoginUrl";
            // Names and values are matched by their order in these arrays, so a new parameter must
            // go in the same place in both.
            string[] paraNames = new string[] { "supplierName" };
            object[] paraValues = new object[] { supplierName };

            Invoke<string>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
    }
}
