/*
 * Proxy with two callback-only operations that each send one string under the key "typesid" and
 * report a bool. They differ only in the operation name.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy
{
    public class AccountInfoSyncServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AccountInfoSyncServiceProxy()
            : base("CarpaServer/CarpaServer.WdShop.AccountInfoSyncService.ajax")
        { }
        /// <summary>
        /// The key is spelled "typesid", and changing it changes what Invoke receives for both
        /// operations.
        /// </summary>
        public void DoSyncService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("DoSyncService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }
        public void DoDeleteService(string typesid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("DoDeleteService", new HashObject(new string[] { "typesid" }, new object[] { typesid }), onSuccess, null);
        }
    }
}
