/*
 * Client proxy for the PMessSyncService ajax path with two operations, DoSyncService and
 * DoDeleteService. Each sends a single typesid string and reports a bool to its callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy
{
    public class PMessSyncServiceProxy : PageServiceProxy
    {
        public PMessSyncServiceProxy() : base("CarpaServer/CarpaServer.WdShop.PMessSyncService.ajax")
        {
        }
        public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string operationName = "DoSyncService";
            string[] paraNames = new string[] { "typesid" };
            object[] paraValues = new object[] { typesid };

            Invoke<bool>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
        /// <summary>
        /// This call has the same shape as DoSyncService. Only the operation name string differs
        /// between the two requests, so that name alone sets them apart.
        /// </summary>
        public void DoDeleteService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string operationName = "DoDeleteService";
            string[] paraNames = new string[] { "typesid" };
            object[] paraValues = new object[] { typesid };

            Invoke<bool>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
    }
}
