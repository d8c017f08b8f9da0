/*
 * Proxy for BillPrintConfigService that offers one save call.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class BillPrintConfigServiceProxy : PageServiceProxy
    {
        public BillPrintConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Service.BillPrintConfigService.ajax")
        {
        }

        /// <summary>
        /// The whole data object is sent under the single key "data", and the handler is
        /// non-generic, so it receives no typed result.
        /// </summary>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveData", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }
    }
}
