/*
 * Proxy for FactIndexAuditXgService with a single update call.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    public class FactIndexAuditXgServiceProxy : PageServiceProxy
    {
        public FactIndexAuditXgServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.FactIndexAuditXgService.ajax")
        {
        }

        /// <summary>
        /// The data object is sent under one key, and the reply is read as an int, which goes to
        /// onSuccess.
        /// </summary>
        public void UpdateBillIndexInfo(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("UpdateBillIndexInfo", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }
    }
}
