/*
 * Client proxy for the BBS_ColAdjustSortOrder1Service ajax path, built on
 * OAUtilsClientServiceProxy rather than PageServiceProxy. GetChildDataTable sends a typeid and
 * receives an IList through its callback. UpdateCatalog sends an IList and uses the non-generic
 * handler.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColAdjustSortOrder1ServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColAdjustSortOrder1ServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColAdjustSortOrder1Service.ajax")
        {
        }
        public void GetChildDataTable(string typeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string operationName = "GetChildDataTable";
            string[] paraNames = new string[] { "typeid" };
            object[] paraValues = new object[] { typeid };

            Invoke<IList>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
        /// <summary>
        /// The list is sent as is under the single name "list". The success handler has no type
        /// argument, so no result value comes back to it.
        /// </summary>
        public void UpdateCatalog(IList list, WebServiceSucceedEventHandler onSuccess)
        {
            string operationName = "UpdateCatalog";
            string[] paraNames = new string[] { "list" };
            object[] paraValues = new object[] { list };

            Invoke(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
    }
}
